/*
 * Teleports a Box-tagged object to PortalB through chained DOTween steps. The box hops 0.3 up and
 * loses its Rigidbody2D, then drops back. Box and portal turn edge-on and PortalB turns to face.
 * The box is then placed at PortalB with physics restored. Contorl.isW and OnButtonPressed.isW
 * stay true for the whole sequence.
 */
using UnityEngine;
using DG.Tweening;
public class PortalDoor : MonoBehaviour
{
    public float Ctime = 40f;
    public Transform PortalB;
    public bool time2 = false;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("触碰了");
        if (collision.tag == "Box")
        {
            // No teleport starts while either pass flag is set.
            if (Contorl.isPass || OnButtonPressed.isPass)
            {
                return;
            }
            else
            {
                // A single step of at most 0.1 units toward the portal's x, since this runs only
                // on entry.
                collision.transform.position = Vector3.MoveTowards(collision.transform.position,new Vector3(this.transform.position.x, collision.transform.position.y, 0), 0.1f);
                Contorl.isW = true;
                OnButtonPressed.isW = true;
                Debug.Log("触碰了22");
                collision.gameObject.transform.DOLocalMoveY(collision.gameObject.transform.position.y + 0.3f, 0.3f).OnComplete(() =>
                {    
                    // Without the Rigidbody2D, gravity and collisions cannot fight the tweens. A
                    // new one is added once the box sits at PortalB.
                    Destroy(collision.gameObject.GetComponent<Rigidbody2D>());
                    Debug.Log("第一个动画");
                    collision.gameObject.transform.DOLocalMoveY(collision.gameObject.transform.position.y - 0.3f, 0.3f).OnComplete(() => {
                        collision.gameObject.transform.DOLocalRotate(new Vector3(0,90, 0), 0.8f);
                        this.gameObject.transform.DOLocalRotate(new Vector3(0, 90, 0), 0.8f).OnComplete(() => {
                            Debug.Log("第二个动画");
                            this.gameObject.transform.DOLocalRotate(new Vector3(0, 180, 0), 0.3f);
                            PortalB.DOLocalRotate(new Vector3(0, 0, 0), 0.5f).OnComplete(() => {
                                    collision.gameObject.transform.position = PortalB.position;
                                    collision.gameObject.AddComponent<Rigidbody2D>();
                                    collision.gameObject.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.3f).OnComplete(() => {
                                        Contorl.isW = false;
                                        OnButtonPressed.isW = false;
                                    });


                            });
                        });
                    });
                });
            }
        }
    }
}
