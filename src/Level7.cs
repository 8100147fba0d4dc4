/*
 * Acts as a switch zone for two blocks. While an object tagged xuxian or Box is inside, this
 * sprite takes the on color, and level7_2 and level7_3 fade to 0.3 alpha and become passable
 * triggers. When it leaves, both return to full alpha and turn solid again.
 */
using UnityEngine;


public class Level7 : MonoBehaviour
{

    public Color off;
    public Color on;
    public GameObject level7_3;
    public GameObject level7_2;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "xuxian" || collision.gameObject.tag == "Box")
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = on;
            //為7號實化關係
            level7_2.GetComponent<SpriteRenderer>().color = new Color(level7_2.GetComponent<SpriteRenderer>().color.r, level7_2.GetComponent<SpriteRenderer>().color.g, level7_2.GetComponent<SpriteRenderer>().color.b, 0.3f);
            level7_2.GetComponent<BoxCollider2D>().isTrigger = true; 
            level7_3.GetComponent<SpriteRenderer>().color = new Color(level7_3.GetComponent<SpriteRenderer>().color.r, level7_3.GetComponent<SpriteRenderer>().color.g, level7_3.GetComponent<SpriteRenderer>().color.b, 0.3f);
            level7_3.GetComponent<BoxCollider2D>().isTrigger = true;
          
        }
    }
    /// <summary>
    /// The first tagged collider to leave restores both blocks, even if another tagged collider is
    /// still inside.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "xuxian" || collision.gameObject.tag == "Box")
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = off;
            //為7號實化關係
            level7_2.GetComponent<SpriteRenderer>().color = new Color(level7_2.GetComponent<SpriteRenderer>().color.r, level7_2.GetComponent<SpriteRenderer>().color.g, level7_2.GetComponent<SpriteRenderer>().color.b, 1f);
            level7_2.GetComponent<BoxCollider2D>().isTrigger = false;
            level7_3.GetComponent<SpriteRenderer>().color = new Color(level7_3.GetComponent<SpriteRenderer>().color.r, level7_3.GetComponent<SpriteRenderer>().color.g, level7_3.GetComponent<SpriteRenderer>().color.b, 1f);
            level7_3.GetComponent<BoxCollider2D>().isTrigger = false;
       
        }
    }

    /// <summary>
    /// Resart only resets this sprite's color; the two blocks keep whatever state the last enter or
    /// exit set.
    /// </summary>
    public void Resart()
    {
        this.gameObject.GetComponent<SpriteRenderer>().color = off;
    }
}
