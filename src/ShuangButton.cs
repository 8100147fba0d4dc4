using UnityEngine;

/// <summary>
/// First of a paired switch: green and one = true while a block is inside, yellow and false on
/// exit.
/// </summary>
public class ShuangButton : MonoBehaviour
{
    public static bool one = false;
    /// <summary>
    /// Static flag, so only one ShuangButton can be used per scene, and its value survives scene
    /// loads.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Box") {
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color32(152, 220, 85, 255);
            one = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // Resets on the exit of any collider, not only a Box.
        this.gameObject.GetComponent<SpriteRenderer>().color = new Color32(250, 255, 102, 255);
        one = false;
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
