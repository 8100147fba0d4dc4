/*
 * Slides RedLight and LanLight to local x positions that depend on which box is further left.
 */
using DG.Tweening;
using UnityEngine;

public class LightMove : MonoBehaviour
{
    public Transform RedLight;
    public Transform LanLight;
    public GameObject RedBox;
    public GameObject LanBox;
    public bool z;
    void Start()
    {
    }

    void Update()
    {
        
    }

    public void MoveAnim()//移动,这是进入改变位置的时候
    {
        // Example: if the red box is left of the Lan box, the red light goes to -0.16 and the Lan
        // light to -2.53 over two seconds; otherwise they go to -3.55 and 0.
        if (RedBox.transform.position.x < LanBox.transform.position.x)
        {
            RedLight.DOLocalMoveX(-0.16f, 2);
            LanLight.DOLocalMoveX(-2.53f, 2);

        }
        else
        {
            RedLight.DOLocalMoveX(-3.55f, 2);
            LanLight.DOLocalMoveX(-0f, 2);
        }
    }
    //因为我预想中的Redbox 和LanBox的位置是定死的
    public void MoveAnim(int i)//这是第二阶段的，点击创建方块的位置的时候
    {
        // This overload ignores its argument and always uses the second layout.
        RedLight.DOLocalMoveX(-3.55f, 2);
        LanLight.DOLocalMoveX(-0f, 2);
    }
}
