using UnityEngine;

/// <summary>
/// Kept across scene loads by InCyGF. rowint tells the next scene which way it was entered;
/// isdoOn and isdoKaichang are raised by the intro for chapter 1's first level.
/// </summary>
public class cygfTest : MonoBehaviour
{
    public int rowint;
    public bool isdoOn;
    public bool isdoKaichang;
}
