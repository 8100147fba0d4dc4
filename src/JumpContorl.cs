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
            // The moved pad takes the removed one's Fore; a pad with JumpFK already keeps its own.
            JumpFK old = JumpB.GetComponent<JumpFK>();
            Destroy(old);
            if (!JumpA.GetComponent<JumpFK>())
            {
                JumpA.AddComponent<JumpFK>().Fore = old.Fore;
            }
            suo = true;
        }
        if (!isA && !suo)
        {
            JumpFK old = JumpA.GetComponent<JumpFK>();
            Destroy(old);
            if (!JumpB.GetComponent<JumpFK>())
            {
                JumpB.AddComponent<JumpFK>().Fore = old.Fore;
            }
            suo = true;
        }
    }
}
