/*
 * Once DominoCF sets the static start flag, a tween toward local x 1.1 is started every frame.
 */
using UnityEngine;
using DG.Tweening;
public class LingChuf : MonoBehaviour
{


    //LingChud的开始状态
    public static bool start;

    void Start()
    {
  
    }
    void Update()
    {
        if (start)
        {
            gameObject.transform.DOLocalMoveX(1.1f, 0.8f);
        }
    }



}
