using UnityEngine;

public class Scanego : MonoBehaviour
{
    public bool isdoi;
    /// <summary>
    /// Static, so the flag is shared by every instance and survives object changes within a run.
    /// </summary>
    public static bool nowdon;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Only raises isdoi; nothing here ever clears it again.
    /// </summary>
    public void GoDoit()
    {
        isdoi = true;
    }

}
