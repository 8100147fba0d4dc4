using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Holds references and colors for boxes A and B and the background. Start and Update do nothing
/// yet.
/// </summary>
public class MoveA : MonoBehaviour
{
    /// <summary>
    /// 移动的箱子A
    /// </summary>
    public GameObject BoxA;
    /// <summary>
    /// 收到移动的箱子B
    /// </summary>
    public GameObject BoxB;
    /// <summary>
    /// 背景
    /// </summary>
    public GameObject backGround;
    public Color color1;
    public Color color2;
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
