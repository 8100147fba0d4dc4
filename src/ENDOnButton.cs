/*
 * A button calls dianji to push the ball up with a force of 100, but only while Update finds the
 * ball at or below y -0.43, which counts as standing on the ground.
 */
using UnityEngine;

public class ENDOnButton : MonoBehaviour
{
    //--------button所用到的控制
    //控制小球是否在起跳
    public bool isJump;
    public GameObject Qiu;
    public void dianji()
    {
        if (!isJump)
        {
            Qiu.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 100));
        }
    }


    void Start()
    {
        
    }

    void Update()
    {
        if (Qiu.transform.position.y > -0.43f)
        {
            isJump = true;
        }
        else
        {
            isJump = false;
        }
    }
}
