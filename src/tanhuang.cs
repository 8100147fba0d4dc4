using UnityEngine;

public class tanhuang : MonoBehaviour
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
    /// Any object tagged "Box" that hits this gets an upward impulse of 150. If that object has no
    /// Rigidbody2D, the GetComponent call returns null and the call throws.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Box")
        {
            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 150));
        }
    }
}
