/*
 * Slides this menu by tweens: Start moves it to local y -1.896, YouApear moves it to local x 3.34,
 * and YouDisApear, which InCyGF calls, drops it to local y -2.93.
 */
using UnityEngine;
using DG.Tweening;

public class YouMenu : MonoBehaviour
{


    public void YouApear()
    {
        //移动到指定位置
        gameObject.transform.DOLocalMoveX(3.34f, 1);
    }

    public void YouDisApear()
    {

        gameObject.transform.DOLocalMoveY(-2.93f, 0.5f);
    }


    void Start()
    {
        gameObject.transform.DOLocalMoveY(-1.896f, 0.5f);

    }

    void Update()
    {
        
    }
}
