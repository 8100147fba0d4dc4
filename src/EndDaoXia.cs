/*
 * When a collider named "END" enters this trigger, the main camera zooms to size over 4 seconds,
 * and lightControl3 starts switching lights off only after that tween completes.
 */
using UnityEngine;
using DG.Tweening;

public class EndDaoXia : MonoBehaviour
{
    //生成下一节课的购买界面
    public GameObject createfk;

    //当方块与这个点相接时，画面开始缩小
    public float size;

    private void OnTriggerEnter2D(Collider2D collision)
    {


        if (collision.name == "END")
        {
            //摄像机视野变大
            Camera.main.DOOrthoSize(size,4).OnComplete(() =>
                {
                   //开启地图
                    FindObjectOfType<lightControl3>().startIE();
                });

        }

    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
