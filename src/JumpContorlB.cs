using DG.Tweening;
using UnityEngine;

public class JumpContorlB : MonoBehaviour
{
    public GameObject JumpA;
    public GameObject JumpB;

    public bool isStartUp;//判断当前阶段

    public bool suo;

    void Start()
    {
        JumpStop();
    }

    /// <summary>
    /// Both methods keep JumpFK on only one pad, with the removed pad's Fore; the guard prevents a
    /// second copy on the target.
    /// </summary>
    public void JumpStop()
    {
        JumpFK old = JumpB.GetComponent<JumpFK>();
        Destroy(old);
        if (!JumpA.GetComponent<JumpFK>())
        {
            JumpA.AddComponent<JumpFK>().Fore = old.Fore;
        }
    }
    public void JumpStart()
    {
        JumpFK old = JumpA.GetComponent<JumpFK>();
        Destroy(old);
        if (!JumpB.GetComponent<JumpFK>())
        {
            JumpB.AddComponent<JumpFK>().Fore = old.Fore;
        }
    }

    void ctrl()
    {

    }
    
    void Update()
    {
    }
}
