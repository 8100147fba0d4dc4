/*
 * Moves this object up or down each frame at time units per second according to dir. A collision
 * with an object named "UPdang" turns it downward, and one named "Downdang" turns it upward. The
 * sx coroutine steps in a separate way: every Spacetime seconds it tweens 0.5 units up or down and
 * flips dir.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class UPDownFK : MonoBehaviour
{
    public float a;

    //true向上，false向下
    public bool dir;

    //做过反方向的间隔时间
    public float Spacetime;
    //速度
    public float time;
    public float jishuq;

    void Start()
    {
        // Start overwrites any Inspector value of time with 0.3.
        time = 0.3f;
    }

       void Update()
    {



        //up向上移动
        //down向下移动

        //如果是假的，就向下移动
        if (dir)
        {
            this.transform.Translate(Vector3.up * Time.deltaTime * time);
        }
        else
        {
            this.transform.Translate(Vector3.up * Time.deltaTime * -time);
        }


    }

    //碰到上方向下，碰到下方向上
    private void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.collider.name == "UPdang")
        {

            dir = false;



        }
        else if(collision.collider.name == "Downdang")
        {
            dir = true;


        }
    }


    IEnumerator sx()
    {

        while (true)
        {

            if (dir)
            {
                gameObject.transform.DOLocalMoveY(transform.position.y + 0.5f, time);
                dir = false;
            }
            else
            {
                dir = true;
                gameObject.transform.DOLocalMoveY(transform.position.y-0.5f, time);
            }

            yield return new WaitForSeconds(Spacetime);
        }

    }





}
