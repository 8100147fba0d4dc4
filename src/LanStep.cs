/*
 * Switches this step's BoxCollider2D by which box arrives: RedBox entering makes it a trigger so
 * RedBox passes through, and LanBox entering makes it solid.
 */
using UnityEngine;

public class LanStep : MonoBehaviour
{
    public GameObject RedBox;
    public GameObject LanBox;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject == RedBox) {
            this.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        }
        if (collision.gameObject == LanBox) {
            this.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
        }
    }

    /// <summary>
    /// Any trigger or collision exit puts the step back into trigger mode, whichever object left.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        this.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        this.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
    }


    

}
