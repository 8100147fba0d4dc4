/*
 * Runs a scripted tutorial by chaining DOTween OnComplete callbacks. DOText tweens type each
 * string into wenben, and DORotate tweens to (0,0,0) sit between steps so that their durations set
 * the gap before each next callback. Start types wen0, and then showText fades in and drops the
 * red and blue boxes. showText2, showText3 and ShowText4 are public and are not called within this
 * class; each starts the next stretch of lines, box moves and fades. ShowText4 leads into
 * startTwoStage, which fades everything out and calls StartTwoOpen on JC_ControlTextTwoStatge.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class JC_TextControl : MonoBehaviour
{
    //控制红蓝白三方首次语音
    public Text wenben;
    /// <summary>
    /// textSpeed is the duration in seconds of each DOText typing tween, not a rate, so a larger
    /// value types more slowly.
    /// </summary>
    public float textSpeed;

    public string wen0;
    public string wen1;
    public string wen2;
    public string wen3;
    public string wen4;
    public string wen5;
    public string wen6;
    public string wen7;
    public GameObject RedBox;
    public GameObject LanBox;
    public GameObject Map;
    public GameObject dangban;
    public GameObject dangA;
    public GameObject dangB;
    public GameObject dangC;
 


    // Start is called before the first frame update
    void Start()
    {
        StartOpen();
    }

    void StartOpen()
    {
        FindObjectOfType<JC_ChuPingControl>().falseChuping();

        //第一部分------第22节白色小字
        wenben.DOText(wen0, textSpeed).OnComplete(() =>
        {

                wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 1.5f).OnComplete(() =>
            {
                wenben.DOFade(0, 1).OnComplete(() =>
                {
                    // The text is cleared and then faded back in instantly with DOFade(1, 0),
                    // which leaves an empty but visible label, so the next string typed does not
                    // start invisible.
                    wenben.text = "";
                   
                    wenben.DOFade(1, 0);
                    wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 0.5f).OnComplete(() =>
                    {
                        showText();
                    });
                });
            });
        });

    }

    //第一部分------第23节------红蓝方块相继落下------
    public void showText()
    {
        // Each box fades in over 0.5 seconds and only then gets gravity 1, so it appears before it
        // starts to fall.
        LanBox.GetComponent<SpriteRenderer>().DOFade(1, 0.5f).OnComplete(() =>
        {
            LanBox.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
        });
        RedBox.GetComponent<SpriteRenderer>().DOFade(1, 0.5f).OnComplete(() =>
        {
            RedBox.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
        });
      //    第二句话警告结束
      if (JC_ControlTextTwoStatge.TowStart)
        {
            // Once the second stage has started, only the boxes fade in and fall, and the wen1 and
            // wen2 lines and the colour change below are skipped.
            return;
        }


        Debug.Log("第三部分：点击左侧屏幕，向左移动");
        //第一部分------第23节------红蓝方块相继落下------
        wenben.DOText(wen1, textSpeed).OnComplete(() =>
        {
            // After wen1 has finished typing, this 2-second tween is the pause before the text is
            // cleared and wen2 starts.
            wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 2).OnComplete(() =>
            {
                wenben.text = "";
                //第二部分------第23节------红蓝方块退后进框------
                wenben.DOText(wen2, textSpeed).OnComplete(() =>
                {
                    wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 1.5f).OnComplete(() =>
                    {
                        wenben.DOFade(0, 1).OnComplete(() =>
                        {
                            wenben.text = "";
                            wenben.DOFade(1, 0);
                            wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 0.5f).OnComplete(() =>
                            {
                                //向后移动到底里

                                FindObjectOfType<AnimyanChu_JC>().ChangColorChuping(0);

                               Debug.Log("第二句话说完"); 
                            });
                        });
                    });
                });
            });
        });
    }
    //当点击了红蓝方块
    //第一部分------第23节------红蓝方块退后进框------
    public void showText2()
    {
        Debug.Log("第三部分：点击左侧屏幕，向左移动");
        wenben.text = " ";
        FindObjectOfType<AnimyanChu_JC>().ChangColorChuping(1);



        //第二部分------第23节------红蓝方块退后进框------
        wenben.DOText(wen3, textSpeed).OnComplete(() =>
        {
            // guochang3 becomes true only once wen3 has fully typed, and a tween killed before it
            // completes leaves the flag unchanged.
            JC_Control.guochang3 = true;
            Debug.Log("当前guochang3的状态"+ JC_Control.guochang3);
        });
    }




    //第三部分------第四句------白色的方块移动到地图中央------
    public void showText3()
    {
         Debug.Log("执行这个了吗");
        //第一部分------第23节------红蓝方块退后进框------
        wenben.text = " ";
        FindObjectOfType<AnimyanChu_JC>().falseDitu();

        //第三部分------第四句------白色的方块移动到地图中央------
          wenben.DOText(wen4, textSpeed).OnComplete(() =>
                        {
                            wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 1.5f).OnComplete(() =>
                            {
                                wenben.DOFade(0, 1).OnComplete(() =>
                                {
                            //执行红蓝框打开效果
                            wenben.text = "";
                                    wenben.DOFade(1, 0);
                                    wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 0.5f).OnComplete(() =>
                                    {
                                        FindObjectOfType<JC_ChuPingControl>().falseChuping();
                                        dangban.GetComponent<SpriteRenderer>().DOFade(1, 1);
                                        Map.GetComponent<SpriteRenderer>().DOFade(1, 1).OnComplete(() =>
                                        {
                                            // Gravity is turned off before the boxes tween to (-7,
                                            // 2.69) and (7, 2.69), so physics does not pull them
                                            // down during the 1.2-second move.
                                            RedBox.GetComponent<Rigidbody2D>().gravityScale = 0;
                                            LanBox.GetComponent<Rigidbody2D>().gravityScale = 0;

                                            RedBox.transform.DOLocalMove(new Vector3(-7, 2.69f, 0), 1.2f);
                                            LanBox.transform.DOLocalMove(new Vector3(7, 2.69f, 0), 1.2f).OnComplete(() =>
                                            {

                                                // Gravity returns for both boxes from the blue box's
                                                // callback alone, which lines up because both moves
                                                // last 1.2 seconds.
                                                RedBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                                                LanBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                                                wenben.text = "";
                                                wenben.DOText(wen5, textSpeed).OnComplete(() =>
                                                {
                                                    wenben.transform.DORotate(new Vector3(0, 0, 0), 0.8f).OnComplete(() =>
                                                    {
                                                        wenben.text = "";
                                                        // wen6 starts typing at the same time as dangban
                                                        // rises to local y 17.3, nothing waits for wen6 to
                                                        // finish, and TrueChuping runs when the 2.5-second
                                                        // rise ends.
                                                        wenben.DOText(wen6, textSpeed);

                                                        //平台最终不隐藏
                                                        dangban.transform.DOLocalMoveY(17.3f, 2.5f).OnComplete(() =>
                                                        {
                                                            FindObjectOfType<JC_ChuPingControl>().TrueChuping();
                                                        });

                                                    });
                                                });

                                            });

                                        });
                                    });

                                });
                            });
                        });
    }



    //打开隐藏地图------落下方块------看向地图
    public void ShowText4()
    {
        wenben.text = "";
        //第四句话开始结束
        wenben.DOText(wen7, textSpeed).OnComplete(() =>
        {
            // startTwoStage fades out the scene only after wen7 has been fully typed.
            startTwoStage();
        });
    }


    //这是第二个部分结束，开始走动------开始的语句
    public void startTwoStage()
    {

                FindObjectOfType<AnimyanChu_JC>().falseChup();
                RedBox.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2);
                LanBox.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2);
                dangA.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2);
                dangB.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2);
                dangC.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2);

        //恢复动画
        wenben.DOFade(0, 2).OnComplete(() =>
        {
            // The second stage opens only after the 2-second text fade ends, by which time the
            // boxes and dang objects have finished their own 2-second fades and the map its
            // 1-second fade.
            FindObjectOfType<JC_ControlTextTwoStatge>().StartTwoOpen();
        });
        //地图not
        Map.GetComponent<SpriteRenderer>().DOFade(0, 1);

    }
    void Update()
    {
            
    }
}
