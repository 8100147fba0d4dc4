using UnityEngine;

/// <summary>
/// Touching this object with anything tagged "Box" triggers CreatMap.NowCreatMapButton on every
/// contact.
/// </summary>
public class enddo : MonoBehaviour
{
   public CreatMap cr;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.transform.tag == "Box")
        {
            cr.NowCreatMapButton();
        }
    }
}
