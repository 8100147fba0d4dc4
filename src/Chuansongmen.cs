/*
 * Moves an object tagged Box through a pair of portals. When it enters this trigger it is lifted,
 * lowered and turned edge-on together with this portal. It is then placed at PortalB's position
 * once PortalB has turned to face forward. Each step starts in the previous tween's OnComplete
 * callback, so the steps run strictly in order.
 */
using DG.Tweening;
using UnityEngine;

public class Chuansongmen : MonoBehaviour
{
    public Transform PortalB;
    public bool time2;
    /// <summary>
    /// Turns this object back to zero local rotation over 0.5 seconds; the completion callback does
    /// nothing.
    /// </summary>
    public void ProtalBAnim()
    {
            transform.gameObject.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.5f, RotateMode.Fast).OnComplete(() =>
            {
            });
    }
    public float Ctime = 40;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Box")
        {
            collision.gameObject.transform.DOLocalMoveY((collision.gameObject.transform.position.y + .3f), 0.3f).OnComplete(delegate () {
                 
                // Removing the body keeps gravity and collisions from moving the box while the
                // tweens place it; a new default Rigidbody2D is added only at the very end.
                Destroy(collision.gameObject.GetComponent<Rigidbody2D>());
                Debug.Log("第一个动画");
                collision.gameObject.transform.DOLocalMoveY((collision.gameObject.transform.position.y - .3f), 0.3f).OnComplete(delegate () {
                    collision.gameObject.transform.DOLocalRotate(new Vector3(0f, 90, 0f), 0.8f);
                    this.gameObject.transform.DOLocalRotate(new Vector3(0f, 90, 0f), 0.8f).OnComplete(delegate ()
                    {
                        Debug.Log("第二个动画");
                        this.gameObject.transform.DOLocalRotate(new Vector3(0f, 180f, 0f), 0.3f);
                        PortalB.DOLocalRotate(new Vector3(0f, 0, 0f), 0.5f, RotateMode.Fast).OnComplete(() =>
                        {
                            collision.gameObject.transform.DOLocalRotate(new Vector3(0f, 180f, 0f), 0.3f);
                            collision.gameObject.transform.position = PortalB.position;
                            collision.gameObject.AddComponent<Rigidbody2D>();
                        });
                    });
                });
            });
        }
    }
}
