using UnityEngine;

/// <summary>
/// Door with an empty opening hook that does nothing yet.
/// </summary>
public class Men : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void kai() {
    }
}
