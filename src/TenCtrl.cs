using UnityEngine;

/// <summary>
/// Finds the finale components at Awake so TenBox can reach TenAnim through this object.
/// </summary>
public class TenCtrl : MonoBehaviour
{
    public TenAnim tenAnim;
    public TenBox tenBox;

    private void Awake()
    {
        // The object names "TenAnim" and "Box" must exist in the scene or these lookups throw.
        tenAnim = GameObject.Find("TenAnim").GetComponent<TenAnim>();
        tenBox = GameObject.Find("Box").GetComponent<TenBox>();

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
