// Stand-in for the HardLight2D light component (a third-party asset, not rebuilt): holds the
// colour that the game's scripts write.
using UnityEngine;

public class HardLight2D : MonoBehaviour
{
    public Color Color = Color.white;
}
