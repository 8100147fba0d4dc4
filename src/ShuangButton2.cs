using UnityEngine;

/// <summary>
/// Second paired switch; Shuangchufa needs both one and two true at once.
/// </summary>
public class ShuangButton2 : MonoBehaviour
{
    public static bool two = false;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Box")
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color32(152, 220, 85, 255);
            two = true;
        }
    }
    /// <summary>
    /// Any collider leaving clears two, even if a block is still inside.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        this.gameObject.GetComponent<SpriteRenderer>().color = new Color32(250, 255, 102, 255);
        two = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
