/*
 * Moves the camera through stages that other code sets: while stage1 is true it tweens toward the
 * ball each frame, once Domino is 1 it slides right at speed until entering a trigger named
 * "endFK" sets move, and at Domino 2 it pushes the ball right every frame and tweens after it
 * again. DominoCF writes Domino and clears stage1, and this class only reads them.
 */
using UnityEngine;
using DG.Tweening;

public class CameraMove : MonoBehaviour
{
    //一个开始等待动画状态
    //一个水平移动状态
    //一个跳下跳上与水平结合状态

    //创建一个变量，表示该小球
    public Transform Qiu;
    //创建一个阶段状态表示第一阶段：在平台上等待时，镜头跟着小球
    public bool stage1;
    //这个变量表示，完成试验台所有步骤--完成上一节才会有这变量数值
    public int Domino;
    public float speed;
    public bool move;
    void Start()
    {
        //第一阶段开启
        stage1 = true;
    }


    void Update()
    {
        //如果状态是阶段一
        if (stage1)
        {
            //如果是第一阶段，输出
            Debug.Log("这是第一阶段-跟着球走");
            //镜头移动的跟踪小球
            gameObject.transform.DOLocalMoveX(Qiu.transform.position.x, 0.01f);
            // The 0.5 offset keeps the view half a unit above the ball, and a fresh tween toward
            // the ball's current position is started every frame.
            gameObject.transform.DOLocalMoveY(Qiu.transform.position.y + 0.5f, 0.1f);
        }

        //完成推倒的状态下，执行跟着移动
        if (Domino == 1 && !move)
        {
            //镜头移动的跟踪小球
            transform.Translate(Vector3.right * Time.deltaTime * speed);
        }

        //完成了推倒的第二阶段
        if (Domino==2)
        {
            Qiu.GetComponent<Rigidbody2D>().AddForce(new Vector2(1, 0));
            //输出阶段二
            Debug.Log("这是第er阶段-跟着球走");
            //镜头移动的跟踪小球
            gameObject.transform.DOLocalMoveX(Qiu.transform.position.x, 0.001f);
            gameObject.transform.DOLocalMoveY(Qiu.transform.position.y + 0.5f, 0.1f);

        }
    }

    //走到第二阶段，停止移动
    public void stage2Move()
    {

    }

    //如果撞sphere就--------第二阶段停止
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.name =="endFK")
        {
            move = true;
        }
    }
}
