/*
 * Does the opposite of LanStep: RedBox entering makes this step's BoxCollider2D solid, and LanBox
 * entering makes it a trigger that LanBox passes through.
 */
using UnityEngine;

public class RedStep : MonoBehaviour
{
    public GameObject RedBox;
    public GameObject LanBox;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if ( collision.gameObject == RedBox)
        {
            this.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
        }
        if (collision.gameObject == LanBox)
        {

            this.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;

        }
    }

    /// <summary>
    /// Any exit, trigger or collision, returns the step to trigger mode, so it stays solid only
    /// until the next exit event.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        this.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        this.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
