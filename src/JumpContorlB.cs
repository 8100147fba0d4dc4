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
    /// Both methods keep JumpFK on only one pad; the guard prevents a second copy on the target.
    /// </summary>
    public void JumpStop()
    {
        Destroy(JumpB.GetComponent<JumpFK>());
        if (!JumpA.GetComponent<JumpFK>())
        {
            JumpA.AddComponent<JumpFK>();
        }
    }
    public void JumpStart()
    {
        Destroy(JumpA.GetComponent<JumpFK>());
        if (!JumpB.GetComponent<JumpFK>())
        {
            JumpB.AddComponent<JumpFK>();
        }
    }

    void ctrl()
    {

    }
    
    void Update()
    {
    }
}
