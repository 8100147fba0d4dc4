/*
 * Fades this UI Text in over 0.6 seconds once its ray hits something on layer. The ray is cast
 * from its position plus offset along rayDir for length units, and it is drawn red on a hit and
 * green otherwise.
 */
using UnityEngine;
using DG.Tweening;
public class TextENDCtrl : MonoBehaviour
{
    //动画偏移量
    public Vector2 offset;
    //射线方向
    public Vector2 rayDir;
    //射线长度
    public float length;
    //射线检测的图层
    public LayerMask layer;

    //编号顺序
    public int Num;




    void Start()
    {
        
    }

    void Update()
    {
        if (Raycast(offset, rayDir, length, layer))
        {
            //文件慢慢的显示
            gameObject.GetComponent<UnityEngine.UI.Text>().DOFade(1, 0.6f);
        }


    }

    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;
        //记录射线碰撞的目标物体
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);
        //定义一种颜色
        Color color = hit ? Color.red : Color.green;
        //绘出射线进行调试
        Debug.DrawRay(pos+offset, rayDiraction * length, color);
        // A RaycastHit2D converts to true only when a collider was hit, and that is the test
        // Update makes.
        return hit;
    }
}
