using UnityEngine;
using DG.Tweening;
/// <summary>
/// This class holds only the empty Start and Update stubs.
/// </summary>
public class moveCame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
