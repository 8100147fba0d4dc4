using UnityEngine;

/// <summary>
/// Follows fu: either offset by (+5, +6), or mirrored across local x 180 as 360 − x.
/// </summary>
public class MirrorSquare : MonoBehaviour
{
    public Transform fu;
    public bool gao;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (gao) { 
        // Moves at most 0.1 local units per frame, so the speed depends on frame rate. For
        // example, fu.x = 100 gives a mirrored target x of 260.
        this.gameObject.transform.localPosition = Vector3.MoveTowards(this.gameObject.transform.localPosition, new Vector3(fu.localPosition.x+5, fu.localPosition.y+6,0),0.1f);
        }
        else
        {
             this.gameObject.transform.localPosition = Vector3.MoveTowards(this.gameObject.transform.localPosition,new Vector3(360 - fu.localPosition.x,fu.localPosition.y,0), 0.1f);
        }
    }
}
