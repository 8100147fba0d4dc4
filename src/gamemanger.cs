using UnityEngine;
using DG.Tweening;
/// <summary>
/// Both flags are static, so they are shared across every instance and persist when a scene is
/// reloaded.
/// </summary>
public class gamemanger : MonoBehaviour
{
    public static bool nowlefe = false;
    public static bool nowright = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
