/*
 * Plays the scripted second stage as chains of DOTween callbacks on one Text. StartTwoOpen types
 * wen0 to wen2 and then hands off to ShowTextTwo2, which drops the boxes and gives control back.
 * Update watches JC.jiaohuNum and zoudaoxuxian and fires each of its two branches once, guarded by
 * suo and suo2. The first branch runs ShowTextTwo3, then SquareYanchu and SquareYanchu2 through
 * Invoke; the second runs ShowTextTwo4. JC_ChuPingControl.falseChuping is called as scripted steps
 * start, and TrueChuping is called with Speen.Nowmove when control returns; JC_OnbuttonP needs
 * Speen.Nowmove before it moves anything.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class JC_ControlTextTwoStatge : MonoBehaviour
{
    public Text wenben;

    public float textSpeed;

    /// <summary>
    /// wen0 to wen9 are typed in numeric order: wen0 to wen2 in StartTwoOpen, wen3 in ShowTextTwo2,
    /// wen4 in ShowTextTwo3, wen5 and wen6 in SquareYanchu2, wen7 in ShowTextTwo4, and wen8 and
    /// wen9 in ShowEnd.
    /// </summary>
    public string wen0;

    public string wen1;

    public string wen2;

    public string wen3;

    public string wen4;

    public string wen5;

    public string wen6;

    public string wen7;


    public string wen8;

    public string wen9;


    public GameObject RedBox;

    public GameObject LanBox;

    public GameObject Map;

    public GameObject dangban;

    public GameObject dang0;

    /// <summary>
    /// Set true by JC_xuxian when an object tagged Box enters its trigger; Update then runs
    /// ShowTextTwo4 once.
    /// </summary>
    public bool zoudaoxuxian;

    //用来确认是不是特色地形
    public static bool diN;

    /// <summary>
    /// Being static, TowStart and isEnd outlive this component and carry over through
    /// SceneManager.LoadScene; this class only ever sets them true.
    /// </summary>
    public static bool TowStart;

    public static bool isEnd;

    /// <summary>
    /// Latched on the first frame that JC.jiaohuNum is above zero, so ShowTextTwo3 runs once;
    /// nothing here resets it.
    /// </summary>
    public bool suo;

    public bool suo2;//防止一直判断

    /// <summary>
    /// Inspector copy of JC.jiaohuNum, refreshed every Update.
    /// </summary>
    public int XSjiaohuNum;

    public GameObject chang;

    public GameObject dang1;

    public GameObject dang2;

    public GameObject xuxiank;
    void Start()
    {
        
    }

    /// <summary>
    /// Each step starts only in the OnComplete of the one before it, so the chain takes 2 + 1 + 0.8
    /// + 0.5 + 2 + 1 + 1 + 0.5 + 1.5 = about 10.3 s before ShowTextTwo2 runs.
    /// </summary>
    public void StartTwoOpen()
    {
        TowStart = true;

        // The 0.01 s tweens place RedBox at (-5.75, 1.75) and LanBox at (5.75, 1.75) almost at
        // once; SquareYanchu2 later moves them back to these same points.
        RedBox.transform.DOLocalMove(new Vector3(-5.75f, 1.75f, 0), 0.01f);

        LanBox.transform.DOLocalMove(new Vector3(5.75f, 1.75f, 0), 0.01f);

        dang0.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(1, 1);
        dang1.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(1, 1);
        dang2.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(1, 1);
        Map.GetComponent<SpriteRenderer>().DOFade(1, 1);


        dangban.SetActive(false);

        FindObjectOfType<JC_ChuPingControl>().falseChuping();

        Debug.Log("这个方法不可能不执行啊");
        // Cleared first because DOText types from the current text toward the target, so wen0 is
        // typed from scratch.
        wenben.text = "";

        wenben.DOFade(1, 1);

        wenben.DOText(wen0, 2).OnComplete(

                () => {
                    // Rotating to zero acts as a timer: while the text is already at zero
                    // rotation, this only waits the given duration before the next callback.
                    wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 1).OnComplete(

                        () => {
                            wenben.DOFade(0, 0.8f).OnComplete(
                            () => {
                                wenben.text = "";
                                // A duration of 0 restores full alpha right after the fade-out, so
                                // the next line is typed visibly.
                                wenben.DOFade(1, 0);
                                wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 0.5f).OnComplete(
                                    () => {
                                        wenben.text = "";
                                        wenben.DOText(wen1, 2).OnComplete(

                                                () => {
                                                    wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 1).OnComplete(

                                                        () => {
                                                            wenben.DOFade(0, 1).OnComplete(
                                                            () => {
                                                                wenben.text = "";
                                                                wenben.DOFade(1, 0);
                                                                wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 0.5f).OnComplete(
                                                                    () => {

                                                                        wenben.DOText(wen2, 1.5f).OnComplete(
                                                                            
                                                                            () => {

                                                                                ShowTextTwo2();

                                                                                

                                                                                    }
                                                                            );
                                                                        });
                                                            }
                                                            );
                                                        }
                                                    );
                                                }
                                             );
                                    }
                                );
                        }
                    );
                }
             );
        }
        );
    }
    /// <summary>
    /// Two chains run side by side: the dang0 move that releases the boxes, and the text chain that
    /// types wen3.
    /// </summary>
    public void ShowTextTwo2()
    {

        RedBox.GetComponent<SpriteRenderer>().DOFade(1,1);

        LanBox.GetComponent<SpriteRenderer>().DOFade(1, 1);

        // Gravity is switched on for both boxes only after dang0 has moved to local y -0.077 over
        // 1 s.
        dang0.transform.DOLocalMoveY(-0.077f, 1).OnComplete(

               () => {
                   RedBox.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;

                   LanBox.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;


                   FindObjectOfType<JC_ChuPingControl>().TrueChuping();
               });


        wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 1).OnComplete(
                () => {

                    
                    wenben.text = "";
                    wenben.DOText(wen3, 1).OnComplete(
                        () => {
                            // JC_OnbuttonP moves nothing while Speen.Nowmove is false, so the
                            // player can move only once wen3 is fully typed.
                            Speen.Nowmove = true;
                            FindObjectOfType<AnimyanChu_JC>().ChangColorChuping(2);
                        }
                    );
                }
            );
    }
    /// <summary>
    /// diN stays true from here until the dang0 fade in SquareYanchu ends.
    /// </summary>
    public void ShowTextTwo3()
    {

        diN = true;

        FindObjectOfType<AnimyanChu_JC>().falseDitu();

        wenben.text = "";
        wenben.DOText(wen4, 2.5f).OnComplete(
        
                () => {

                    FindObjectOfType<JC_ChuPingControl>().falseChuping();

                    FindObjectOfType<AnimyanChu_JC>().falseDitu();
                    // Invoke finds the method by its name string, so renaming SquareYanchu breaks
                    // this without a compile error; it runs 0.8 s after wen4 finishes.
                    Invoke("SquareYanchu", 0.8f);




                }
            );
    }

    /// <summary>
    /// Nothing waits on the wen7 tween, so the JC_Control flags are cleared and isEnd is raised
    /// while wen7 is still typing.
    /// </summary>
    public void ShowTextTwo4()
    {
        wenben.text = "";
        wenben.DOText(wen7, 2.5f);

        JC_Control.suo = false;

        JC_Control.isPass = false;
        isEnd = true;
      }
     

    /// <summary>
    /// Polled each frame rather than called directly; the suo and suo2 latches make each branch
    /// fire once per instance.
    /// </summary>
    private void Update()
    {
        //判断是不是触碰到方块开启新剧情
        XSjiaohuNum = JC.jiaohuNum;
        if (JC.jiaohuNum > 0 && !suo)
        {
            FindObjectOfType<JC_ChuPingControl>().falseChuping();
            ShowTextTwo3();
            
            suo = true;
        }

        if (zoudaoxuxian && !suo2)
        {
            ShowTextTwo4();

            suo2 = true;
        }

    }
    //懒得写两个方法，随便写了个烂的
    public void SquareYanchu()
    {

        RedBox.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2);

        LanBox.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2);

        // dang0 fades over 0.6 s and SquareYanchu2 follows 1.5 s later, so it starts at 2.1 s,
        // just after the 2 s box fades have ended.
        dang0.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 0.6f).OnComplete(

            () => {
                dang0.SetActive(false);

                // diN drops back to false here, which ends the window opened in ShowTextTwo3.
                diN = false;


                Invoke("SquareYanchu2", 1.5f);
            });
    }

    /// <summary>
    /// Rebuilds the stage: the boxes return to their starting points while dang1, dang2 and chang
    /// tween in, and then the text chain types wen5 and wen6.
    /// </summary>
    private void SquareYanchu2()
    {
        wenben.text = "";

        // These are the same targets as in StartTwoOpen, but over 1 s, so the move shows while the
        // boxes fade back in over 2 s.
        RedBox.transform.DOLocalMove(new Vector3(-5.75f,1.75f,0), 1);

        LanBox.transform.DOLocalMove(new Vector3(5.75f, 1.75f, 0), 1);

        RedBox.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(1, 2);

        LanBox.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(1, 2);


        dang1.transform.DOLocalMoveY(-0.077f, 1);

        dang2.transform.DOLocalMoveY(-0.077f, 1);
        // Only X is scaled, to 3.528934 over 1.5 s; Y and Z keep their current values.
        chang.transform.DOScaleX(3.528934f, 1.5f);

        wenben.DOText(wen5, 1).OnComplete(
                () => {

                    // xuxiank appears once wen5 is fully typed; xiaoshi later fades it out.
                    xuxiank.SetActive(true);

                    wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 1.5f).OnComplete(

                        () => {
                            wenben.DOFade(0, 1).OnComplete(
                            () => {
                                wenben.text = "";
                                wenben.DOFade(1, 0);
                                wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 0.5f).OnComplete(
                                    () => {

                                        //文本6是6号击活文本
                                        wenben.DOText(wen6, 1);

                                        // Control comes back only after wen6 starts: Speen.Nowmove
                                        // is set as after wen3, and JC_Control.suo is cleared.
                                        FindObjectOfType<JC_ChuPingControl>().TrueChuping();
                                        Speen.Nowmove = true;

                                        JC_Control.suo = false;
                                    }
                                );
                            }
                            );
                        }
                    );
                }
             );
    }

    /// <summary>
    /// Types wen8, starts the stage fade through xiaoshi, then types wen9 and loads Charep1 about 5
    /// s later (1 + 1.5 + 1 + 0.5 + 1), well after the 2 s fades in xiaoshi have ended.
    /// </summary>
    public void ShowEnd()
    {

        wenben.text = "";



        wenben.DOText(wen8, 1).OnComplete(
                () => {

                    xiaoshi();

                    wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 1.5f).OnComplete(

                        () => {
                            wenben.DOFade(0, 1).OnComplete(
                            () => {
                                wenben.text = "";
                                wenben.DOFade(1, 0);
                                wenben.gameObject.transform.DORotate(new Vector3(0, 0, 0), 0.5f).OnComplete(
                                    () => {

                                        wenben.text = "";
                                        wenben.DOText(wen9, 1).OnComplete(

                                                () => {

                                                    // Loading by name needs a scene called Charep1 in
                                                    // the build settings; the static flags of this class
                                                    // carry over into it.
                                                    SceneManager.LoadScene("Charep1");

                                                }
                                             );
                                    }
                                );
                            }
                            );
                        }
                    );
                }
             );
    }


    /// <summary>
    /// Fades the boxes, dang1, dang2, chang, xuxiank and Map to zero together over 2 s without
    /// deactivating them, so they stay active but invisible.
    /// </summary>
    private void xiaoshi()
    {

        FindObjectOfType<JC_ChuPingControl>().falseChuping();

        RedBox.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2);

        LanBox.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2);

        dang1.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2);

        dang2.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2);

        chang.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2);

        xuxiank.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2);

        Map.gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 2).OnComplete(

            () => {
                //字幕结束
            } );
        
        }
    




}
