/*
 * Works as a pressure switch for three level pieces. While a Box- or xuxian-tagged body collides
 * with this sprite, the sprite shows the on colour and Level5, level5_2 and level5_3 become opaque
 * and solid. When such a body leaves, the sprite shows the off colour and the three pieces return
 * to faint, pass-through triggers. The state lives only in the pieces' renderers and colliders.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class YuanjiaoButton : MonoBehaviour
{
    public Color off;
    public Color on;
    public GameObject level5_3;
    public GameObject level5_2;
    public GameObject Level5;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Only these two tags press the switch; any other collision leaves the pieces as they are.
        if (collision.gameObject.tag == "xuxian"||collision.gameObject.tag=="Box")
        {
            this.gameObject.GetComponent<SpriteRenderer>().color=on;
            // Keeps each piece's RGB and replaces only its alpha; clearing isTrigger on the next
            // line lets bodies stand on the piece.
            Level5.GetComponent<SpriteRenderer>().color = new Color(Level5.GetComponent<SpriteRenderer>().color.r, Level5.GetComponent<SpriteRenderer>().color.g, Level5.GetComponent<SpriteRenderer>().color.b, 255);
            Level5.GetComponent<BoxCollider2D>().isTrigger = false;
            level5_2.GetComponent<SpriteRenderer>().color = new Color(level5_2.GetComponent<SpriteRenderer>().color.r, level5_2.GetComponent<SpriteRenderer>().color.g, level5_2.GetComponent<SpriteRenderer>().color.b, 255);
            level5_2.GetComponent<BoxCollider2D>().isTrigger = false;
            level5_3.GetComponent<SpriteRenderer>().color = new Color(level5_3.GetComponent<SpriteRenderer>().color.r, level5_3.GetComponent<SpriteRenderer>().color.g, level5_3.GetComponent<SpriteRenderer>().color.b, 255);
            level5_3.GetComponent<BoxCollider2D>().isTrigger = false;
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        // Mirrors the enter check, so one tagged body leaving releases the switch even if another
        // tagged body still touches it.
        if (collision.gameObject.tag == "xuxian" || collision.gameObject.tag == "Box")
        {
            this.gameObject.GetComponent<SpriteRenderer>().color =off;
            // Alpha 0.3 leaves the piece faintly visible, and isTrigger lets bodies pass through
            // it.
            Level5.GetComponent<SpriteRenderer>().color = new Color(Level5.GetComponent<SpriteRenderer>().color.r, Level5.GetComponent<SpriteRenderer>().color.g, Level5.GetComponent<SpriteRenderer>().color.b, 0.3f);
            Level5.GetComponent<BoxCollider2D>().isTrigger = true;
            level5_2.GetComponent<SpriteRenderer>().color = new Color(level5_2.GetComponent<SpriteRenderer>().color.r, level5_2.GetComponent<SpriteRenderer>().color.g, level5_2.GetComponent<SpriteRenderer>().color.b, 0.3f);
            level5_2.GetComponent<BoxCollider2D>().isTrigger =true ;
            level5_3.GetComponent<SpriteRenderer>().color = new Color(level5_3.GetComponent<SpriteRenderer>().color.r, level5_3.GetComponent<SpriteRenderer>().color.g, level5_3.GetComponent<SpriteRenderer>().color.b, 0.3f);
            level5_3.GetComponent<BoxCollider2D>().isTrigger = true;
        }
    }
}
