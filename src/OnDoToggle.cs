using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Mirrors the toggle into the static CreatMap.IsAutoSave every frame.
/// </summary>
public class OnDoToggle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(gameObject.GetComponent<Toggle>().isOn)
        {
            CreatMap.IsAutoSave = true;
        }
        else
        {
            CreatMap.IsAutoSave = false;
        }
    }
}
