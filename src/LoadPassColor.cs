using UnityEngine;

/// <summary>
/// Reads chapter 1 progress from the save when the scene starts; the value returned is not used
/// here.
/// </summary>
public class LoadPassColor : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        FindObjectOfType<Save>().ReadLoad1();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
