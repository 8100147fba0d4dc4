/*
 * When a Box-tagged object hits this ground, both turn white and zhe turns black. The camera
 * background turns black, with no tween, and TextCtrl's text is told to fade after its one-second
 * delay.
 */
using UnityEngine;

public class Toground : MonoBehaviour
{
    public GameObject zhe;
    public Camera camera;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Box")
        {

            this.gameObject.transform.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            collision.collider.transform.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            zhe.gameObject.transform.GetComponent<SpriteRenderer>().color = new Color32(0, 0, 0, 255);
            camera.backgroundColor = new Color32(0, 0, 0, 255);
            FindObjectOfType<TextCtrl>().disappear();
        }
    }
}
