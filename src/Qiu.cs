/*
 * While you is true, this object turns on but and moves left at one unit per second. A collision
 * with a collider tagged "ci" puts it back at (-0.182, 0.112, 0).
 */
using UnityEngine;
using DG.Tweening;
public class Qiu : MonoBehaviour
{
    //左右按钮判断
    public bool zuo;
    public bool you;
    public GameObject but;
    public float speed;
    void Start()
    {
        
    }

    void Update()
    {
        

       

        //触碰右判定
        if (you)
        {
            //开启按钮
            but.SetActive(true);
            transform.Translate(Vector3.left * 1 * Time.deltaTime);
        }

        


    }

    //如果撞到光影，从新复位
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag=="ci")
        {
            Debug.Log("你死了，重生");
            //转回原处
            gameObject.transform.position = new Vector3(-0.182f, 0.112f, 0);

        }

    }


}
