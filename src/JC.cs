using UnityEngine;

public class JC : MonoBehaviour
{
    public static int jiaohuNum;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Boxes entering count only once the second stage has started; the count is reset to zero
        // at Start.
        if (collision.tag == "Box"&&JC_ControlTextTwoStatge.TowStart)
        {
            jiaohuNum += 1;
            
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        jiaohuNum = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
