/*
 * Casts a debug-drawn 2D ray from its own position plus offset. On a hit it starts LingChuf,
 * slides itself to local x 1.1, zooms the main camera to size 2 and puts CameraMove into Domino
 * stage 1. Entering any trigger zooms to 1.11, places the ball 0.6 units to its right, pushes it
 * and sets Domino 2.
 */
using UnityEngine;
using DG.Tweening;
public class DominoCF : MonoBehaviour
{
    //动画偏移量
    public Vector2 offset;
    //射线方向
    public Vector2 rayDir;
    //射线长度
    public float length;
    //射线检测的图层
    public LayerMask layer;
    //球
    public GameObject Qiu;



    void Start()
    {
        
    }

    void Update()
    {
        if (Raycast(offset, rayDir, length, layer))
        {
            //球开始移动
            LingChuf.start = true;
            gameObject.transform.DOLocalMoveX(1.1f, 0.8f);
            //相机放大
            Camera.main.DOOrthoSize(2f,2);
            FindObjectOfType<CameraMove>().Domino = 1;
            FindObjectOfType<CameraMove>().stage1 = false;
        }
    }

    //碰到隐藏碰撞器时，转position
    //带到碰撞器的位置上
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Camera.main.DOOrthoSize(1.11f, 2);
       Qiu.transform.position = transform.position + new Vector3(0.6f, 0, 0);

        // Because the force is scaled by Time.deltaTime, the push depends on the length of the
        // frame in which the trigger fired.
        Qiu.GetComponent<Rigidbody2D>().AddForce(new Vector2(200, 0) * Time.deltaTime);

        FindObjectOfType<CameraMove>().Domino = 2;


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
        return hit;
    }



}
