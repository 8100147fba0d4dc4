/*
 * A button calls dianji to push the ball up with a force of 150, which is allowed only while
 * Update finds the ball at or below y -0.4.
 */
using UnityEngine;

public class xiaoGame : MonoBehaviour
{
    public GameObject Qiu;
    //控制小球是否在起跳
    public bool isJump;
    public void dianji()
    {
        if (!isJump) {

            Qiu.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 150));
        }
    }


    void Start()
    {
        
    }

    void Update()
    {
        if (Qiu.transform.position.y>-0.4f)
        {
            isJump = true;
        }
        else
        {
            isJump = false;
        }
    }
}
