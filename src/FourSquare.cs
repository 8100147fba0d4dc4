using UnityEngine;

/// <summary>
/// Shows xina the first time a block touches this shape; it stays visible until Huanyuan hides it
/// again.
/// </summary>
public class FourSquare : MonoBehaviour
{
    public GameObject xina;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Box") {
            xina.SetActive(true);
        }   
    }
    public void Huanyuan() {
        xina.SetActive(false);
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
