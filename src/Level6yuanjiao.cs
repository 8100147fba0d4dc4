/*
 * Acts as a switch zone. While an object tagged xuxian or Box is inside, this sprite takes the on
 * color, level5_2 and level6_1 fade to 0.3 alpha and become triggers that can be passed through,
 * and level5_3 and level6_2 turn solid. Leaving reverses both pairs. Resart puts them into that
 * same left state without any trigger event.
 */
using UnityEngine;
using DG.Tweening;

public class Level6yuanjiao : MonoBehaviour
{
    public Color off;
    public Color on;
    public GameObject level5_3;
    public GameObject level5_2;
    public GameObject level6_1;
    public GameObject level6_2;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each handler sets absolute values, so a repeated enter or exit gives the same result.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Tags are compared as strings, so an object with any other tag leaves the switch
        // unchanged.
        if (collision.gameObject.tag == "xuxian"|| collision.gameObject.tag == "Box")
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = on;
            // Logs the two level 5 alphas before they change.
            print(level5_2.GetComponent<SpriteRenderer>().color.a +"       s  "+level5_3.GetComponent<SpriteRenderer>().color.a);
            //為5號實化關係
            level5_2.GetComponent<SpriteRenderer>().color = new Color(level5_2.GetComponent<SpriteRenderer>().color.r, level5_2.GetComponent<SpriteRenderer>().color.g,level5_2.GetComponent<SpriteRenderer>().color.b,0.3f);
            // With isTrigger set, the collider still reports overlaps but no longer blocks bodies.
            level5_2.GetComponent<BoxCollider2D>().isTrigger = true;
            level5_3.GetComponent<SpriteRenderer>().color = new Color(level5_2.GetComponent<SpriteRenderer>().color.r, level5_3.GetComponent<SpriteRenderer>().color.g,level5_3.GetComponent<SpriteRenderer>().color.b, 1f);
            // level5_3 becomes the solid member of the level 5 pair while level5_2 stays passable.
            level5_3.GetComponent<BoxCollider2D>().isTrigger = false;
            //為6號實化關係
            level6_1.GetComponent<SpriteRenderer>().color = new Color(level6_1.GetComponent<SpriteRenderer>().color.r, level6_1.GetComponent<SpriteRenderer>().color.g, level6_1.GetComponent<SpriteRenderer>().color.b, 0.3f);
            level6_1.GetComponent<BoxCollider2D>().isTrigger = true;
            level6_2.GetComponent<SpriteRenderer>().color = new Color(level6_1.GetComponent<SpriteRenderer>().color.r, level6_1.GetComponent<SpriteRenderer>().color.g,level6_1.GetComponent<SpriteRenderer>().color.b, 1f);
            level6_2.GetComponent<BoxCollider2D>().isTrigger = false;
        }
    }
    /// <summary>
    /// No count of overlapping tagged colliders is kept, so the first one to leave restores both
    /// pairs even if another is still inside.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "xuxian" || collision.gameObject.tag == "Box")
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = off;
            //為5號實化關係
            level5_2.GetComponent<SpriteRenderer>().color = new Color(level5_2.GetComponent<SpriteRenderer>().color.r, level5_2.GetComponent<SpriteRenderer>().color.g, level5_2.GetComponent<SpriteRenderer>().color.b, 255f);
            // Turning isTrigger off here makes level5_2 block bodies again.
            level5_2.GetComponent<BoxCollider2D>().isTrigger = false;
            level5_3.GetComponent<SpriteRenderer>().color = new Color(level5_2.GetComponent<SpriteRenderer>().color.r, level5_3.GetComponent<SpriteRenderer>().color.g, level5_3.GetComponent<SpriteRenderer>().color.b, 0.3f);
            level5_3.GetComponent<BoxCollider2D>().isTrigger = true;
            //為6號關係
            level6_1.GetComponent<SpriteRenderer>().color = new Color(level6_1.GetComponent<SpriteRenderer>().color.r, level6_1.GetComponent<SpriteRenderer>().color.g, level6_1.GetComponent<SpriteRenderer>().color.b, 1f);
            level6_1.GetComponent<BoxCollider2D>().isTrigger = false;
            level6_2.GetComponent<SpriteRenderer>().color = new Color(level6_1.GetComponent<SpriteRenderer>().color.r, level6_1.GetComponent<SpriteRenderer>().color.g, level6_1.GetComponent<SpriteRenderer>().color.b, 0.3f);
            level6_2.GetComponent<BoxCollider2D>().isTrigger = true;
        }
    }

    /// <summary>
    /// Matches OnTriggerExit2D line for line, so a change to one needs the same change in the
    /// other.
    /// </summary>
    public void Resart()
    {
        this.gameObject.GetComponent<SpriteRenderer>().color = off;
        //為5號實化關係
        level5_2.GetComponent<SpriteRenderer>().color = new Color(level5_2.GetComponent<SpriteRenderer>().color.r, level5_2.GetComponent<SpriteRenderer>().color.g, level5_2.GetComponent<SpriteRenderer>().color.b, 255f);
        level5_2.GetComponent<BoxCollider2D>().isTrigger = false;
        level5_3.GetComponent<SpriteRenderer>().color = new Color(level5_2.GetComponent<SpriteRenderer>().color.r, level5_3.GetComponent<SpriteRenderer>().color.g, level5_3.GetComponent<SpriteRenderer>().color.b, 0.3f);
        level5_3.GetComponent<BoxCollider2D>().isTrigger = true;
        //為6號關係
        level6_1.GetComponent<SpriteRenderer>().color = new Color(level6_1.GetComponent<SpriteRenderer>().color.r, level6_1.GetComponent<SpriteRenderer>().color.g, level6_1.GetComponent<SpriteRenderer>().color.b, 1f);
        level6_1.GetComponent<BoxCollider2D>().isTrigger = false;
        level6_2.GetComponent<SpriteRenderer>().color = new Color(level6_1.GetComponent<SpriteRenderer>().color.r, level6_1.GetComponent<SpriteRenderer>().color.g, level6_1.GetComponent<SpriteRenderer>().color.b, 0.3f);
        level6_2.GetComponent<BoxCollider2D>().isTrigger = true;

    }
}
