using DG.Tweening;
using UnityEngine;

/// <summary>
/// Moves the JumpFK pad behaviour to exactly one of the two objects, once; clear suo to apply isA
/// again.
/// </summary>
public class JumpContorl : MonoBehaviour
{
    public GameObject JumpA;
    public GameObject JumpB;
    public bool isA;
    public bool suo;
    void Start()
    {
    }

    void ctrl()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (isA && !suo)
        {
            // Destroy takes effect at frame end and AddComponent does not check, so repeated swaps
            // could stack JumpFK copies.
            Destroy(JumpB.GetComponent<JumpFK>());
            JumpA.AddComponent<JumpFK>();
            suo = true;
        }
        if (!isA && !suo)
        {
            Destroy(JumpA.GetComponent<JumpFK>());
            JumpB.AddComponent<JumpFK>();
            suo = true;
        }
    }
}
