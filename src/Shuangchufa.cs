/*
 * Moves the objects named yin1 and yin2 to new x positions once the static flags ShuangButton.one
 * and ShuangButton2.two are both true. Huanyuan slides them back.
 */
using UnityEngine;
using DG.Tweening;
public class Shuangchufa : MonoBehaviour
{
    public GameObject yin1;
    public GameObject yin2;
    public bool suo = false;
    // Start is called before the first frame update
    void Start()
    {
        yin1 = GameObject.Find("yin1");
        yin2 = GameObject.Find("yin2");
    }

    // Update is called once per frame
    void Update()
    {
        if (ShuangButton.one == true && ShuangButton2.two == true && suo == false)
        {
            suo = true;
            chuf();
        }

    }
    public void Huanyuan() {
       
            yin1.transform.DOLocalMoveX(166.1f, 1.5f);
            yin2.transform.DOLocalMoveX(193.6f, 1.5f);
            suo = false;
        
    }
    void chuf() {
        yin1.transform.DOLocalMoveX(176f,1.5f);
        yin2.transform.DOLocalMoveX(183.5f, 1.5f).OnComplete(()=> {
            // suo blocks retriggering only during the 1.5 s slide. If both buttons are still held,
            // chuf runs again on the next frame.
            suo = false;
        });
        Debug.Log("两个同时触发率");
    }


}
