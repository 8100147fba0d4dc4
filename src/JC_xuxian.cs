using DG.Tweening;
using UnityEngine;

public class JC_xuxian : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Only colliders tagged "Box" count; the line turns green and starts the ending step.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Box")
        {
            transform.GetComponent<SpriteRenderer>().DOColor(new Color32(152, 220, 85, 255), 0.5f);

            FindObjectOfType<JC_ControlTextTwoStatge>().zoudaoxuxian = true;
        }
    }
}
