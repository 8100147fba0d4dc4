using UnityEngine;

/// <summary>
/// Chapter 2's tutorial flags, raised by the boxes and the mode switch; num counts the switches.
/// </summary>
public class Jiaocheng : MonoBehaviour
{
    public bool isdo3;
    public bool Jiaochengend;
    public bool Jiaohu;
    public static int num;
}
