/*
 * Plays a scripted opening animation in which two boxes bump, a triangle and coloured lights
 * animate, two players drop in and float into place, a hint text flashes, and then the next scene
 * loads. Awake caches the AudioSource, which IsDoItKaichang then uses for its sound cues, so the
 * method must be called only after Awake has run. Each stage starts from the OnComplete callback
 * of one tween in the stage before it, so the timeline is the nesting depth of the callbacks.
 * Other tweens in the same stage run in parallel, and nothing waits for them.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NowKaichang : MonoBehaviour
{
    #region public

    /// <summary>
    /// Both players need a Rigidbody2D component, because the sequence switches their gravityScale
    /// on and off.
    /// </summary>
    public GameObject PlayerA;
    public GameObject PlayerB;

    public GameObject Light;
    public GameObject Sanjiao;
    public GameObject LightZi2;
    public GameObject LightZi;
    public GameObject LightLan;

    public GameObject YelloLine;
    public GameObject BuleLine;

    /// <summary>
    /// Both boxes need a SpriteRenderer, because their colour is set to color2 partway through the
    /// sequence.
    /// </summary>
    public GameObject BoxA;
    public GameObject BoxB;

    /// <summary>
    /// Needs a SpriteRenderer; it is tinted with color1 and later faded to alpha 0.
    /// </summary>
    public GameObject backGround;

    /// <summary>
    /// color1 tints the background and color2 tints both boxes, and both are applied together once
    /// the boxes meet.
    /// </summary>
    public Color color1;
    public Color color2;

    /// <summary>
    /// Hidden at the start, then tweened to white, faded out, moved, faded back in and faded out
    /// again before the scene changes.
    /// </summary>
    public Text jiaocuo;

    /// <summary>
    /// cursorNo1 plays as the boxes move and cursorNo2 plays as the hint text appears.
    /// </summary>
    public AudioClip cursorNo1;
    public AudioClip cursorNo2;
    public AudioClip cursorNo3;

    #endregion

    #region private

    /// <summary>
    /// Must be an AudioSource on the same GameObject; without one, the first Play call in
    /// IsDoItKaichang throws.
    /// </summary>
    private AudioSource audioSource;

    #endregion

    #region 进入按钮

    /// <summary>
    /// Hidden as the sequence starts and made active only right before the scene load.
    /// </summary>
    public GameObject jinru;
    #endregion

    private void Awake()
    {
        // Caching happens in Awake so the source is ready before any outside call to
        // IsDoItKaichang.
        audioSource = GetComponent<AudioSource>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    #region 教程开过始进入场景后执行的动画（包含离开该场景后的动画）

    //执行开场动画
    public void IsDoItKaichang()
    {
        print("执行开场动画了");
        // These objects start hidden so that later stages can reveal them at the right moment.
        jinru.SetActive(false);
        jiaocuo.gameObject.SetActive(false);
        LightZi2.SetActive(false);
        LightZi.SetActive(false);
        LightLan.SetActive(false);

        // Assigning the clip and then calling Play restarts the one shared source, cutting off any
        // sound still playing.
        audioSource.clip = cursorNo1;
        audioSource.Play();

        // BoxB moves first and BoxA moves only after it finishes, each in 0.7 s; both are
        // world-space Y moves.
        BoxB.transform.DOMoveY(5f, 0.7f).OnComplete(() =>                          //方块A下
        {
            audioSource.clip = cursorNo1;
            audioSource.Play();
            BoxA.transform.DOMoveY(9f, 0.7f).OnComplete(() =>                      //方块B上
            {
                //把方块移动到镜头外
                BoxB.transform.DOMoveX(0f, 0f);
                // A zero-duration tween, used here to set X to 0 rather than animate it.
                BoxA.transform.DOMoveX(0f, 0f);

                // A smaller orthographic size shows less of the world, so objects look larger;
                // this assumes the main camera is orthographic.
                Camera.main.DOOrthoSize(1.2f, 0.8f);                             //镜头变大
                // Both boxes tween to the same Y of 7.156 over the same 0.9 s, so chaining on BoxA
                // alone also covers BoxB.
                BoxB.transform.DOMoveY(7.156f, 0.9f);

                BoxA.transform.DOMoveY(7.156f, 0.9f).OnComplete(() =>                  //方块B下
                {
                    //调整方块颜色
                    BoxA.GetComponent<SpriteRenderer>().color = color2;
                    BoxB.GetComponent<SpriteRenderer>().color = color2;
                    backGround.GetComponent<SpriteRenderer>().color = color1;

                    //开启提示文字
                    jiaocuo.gameObject.SetActive(true);

                    audioSource.clip = cursorNo2;
                    audioSource.Play();

                    // Tweening to white over 2 s works as a 2-second hold before the next stage.
                    jiaocuo.DOColor(Color.white, 2f).OnComplete(() =>
                    {
                        // The text and background fade while the boxes split apart again; none of
                        // these waits on the others.
                        jiaocuo.DOFade(0f, 1f);
                        backGround.GetComponent<SpriteRenderer>().DOFade(0f, 1f);          //文字和背景淡出

                        BoxB.transform.DOMoveY(5f, 0.7f);                                //方块A下
                        BoxA.transform.DOMoveY(9f, 0.7f).OnComplete(() =>                       //方块B上
                       {
                           // Size 1.56 is larger than the earlier 1.2, which zooms the camera back
                           // out.
                           Camera.main.DOOrthoSize(1.56f, 0.8f);                          //镜头变小
                           LightZi.SetActive(false);
                           // The lights stay hidden until this 0.8 s grow of the triangle
                           // finishes.
                           Sanjiao.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.8f).OnComplete(() =>           //光源及光锥开始动画
                            {
                                LightZi2.SetActive(true);
                                LightZi.SetActive(true);
                                LightLan.SetActive(true);
                                LightZi.SetActive(true);  //黄组光源头出现
                                LightZi.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 1f);
                                LightZi2.transform.DOMoveY(9.2f, 1f);
                                Sanjiao.transform.DORotate(new Vector3(0f, 0f, 145f), 0.8f, RotateMode.Fast);
                                // The triangle pulses 0.3 → 0.4 → 0.3 over three chained 0.8 s
                                // steps while the yellow line grows in parallel.
                                Sanjiao.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.8f).OnComplete(() =>
                                {
                                    Sanjiao.transform.DOScale(new Vector3(0.4f, 0.4f, 0.3f), 0.8f).OnComplete(() =>
                                    {
                                        Sanjiao.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.8f);
                                    });
                                    // The yellow line stretches to 0.36 on X over 1 s, and only
                                    // then does PlayerA squash and move.
                                    YelloLine.transform.DOScaleX(0.36f, 1f).OnComplete(() =>
                                    {
                                        PlayerA.transform.DOScaleY(0.32f, 0.5f);
                                        PlayerA.transform.DOMoveY(6.6f, 0.5f).OnComplete(() =>
                                        {
                                            // Gravity 1 hands PlayerA over to physics, so it falls
                                            // from Y 6.6.
                                            PlayerA.GetComponent<Rigidbody2D>().gravityScale = 1f;   //玩家A下落

                                            YelloLine.transform.DOScaleX(0f, 1f);
                                            LightLan.SetActive(true);
                                            LightLan.transform.DOMoveY(9.2f, 1f);
                                            Sanjiao.transform.DORotate(new Vector3(0f, 0f, 340f), 0.8f, RotateMode.Fast);
                                            // The blue stage repeats the yellow one: a rotate to
                                            // 340°, a 0.4 → 0.5 → 0.4 pulse, and the blue line
                                            // driving PlayerB.
                                            Sanjiao.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.8f).OnComplete(() =>
                                            {
                                                Sanjiao.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.8f).OnComplete(() =>
                                                {
                                                    Sanjiao.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.8f);               //光源头出现
                                                });
                                                BuleLine.transform.DOScaleX(0.36f, 1f).OnComplete(() =>
                                                {
                                                    PlayerB.transform.DOScaleY(0.32f, 0.5f);
                                                    PlayerB.transform.DOMoveY(6.6f, 0.5f).OnComplete(() =>
                                                    {
                                                        BuleLine.transform.DOScaleX(0f, 1f);

                                                        // PlayerB starts falling only after its line has
                                                        // begun shrinking.
                                                        PlayerB.GetComponent<Rigidbody2D>().gravityScale = 1f;       //直到玩家B显示完，直到玩家B落下

                                                        // This 5 s move is not chained to anything, and no
                                                        // later step waits for it.
                                                        Light.transform.DOMoveY(4.65f, 5f);
                                                        Sanjiao.transform.DORotate(new Vector3(0f, 0f, 0f), 1.5f, RotateMode.Fast).OnComplete(() =>
                                                        {
                                                            // Gravity is set back to 0 so the players do not
                                                            // keep dropping while they are tweened to fixed
                                                            // positions.
                                                            PlayerB.GetComponent<Rigidbody2D>().gravityScale = 0f;   //玩家A B 可以无视重力
                                                            PlayerA.GetComponent<Rigidbody2D>().gravityScale = 0f;

                                                            //玩家A B 滑出镜头外并变大
                                                            PlayerA.transform.DOMove(new Vector3(-0.384f, 6.5f, 0f), 1f);
                                                            PlayerB.transform.DOMove(new Vector3(0.1777f, 6.5f, 0f), 1f);
                                                            PlayerA.transform.DOScale(new Vector3(0.25f, 0.25f, 0.25f), 1f);
                                                            PlayerB.transform.DOScale(new Vector3(0.25f, 0.25f, 0.25f), 1f);

                                                            //鼠标提示点击
                                                            jiaocuo.gameObject.GetComponent<RectTransform>().DOMove(new Vector3(-0.12f, jiaocuo.transform.position.y + 0.2f, 0f), 0f);
                                                            // The text fades in for 1 s and then out for 1 s,
                                                            // and the boxes are hidden only after that.
                                                            jiaocuo.DOFade(1f, 1f).OnComplete(() =>
                                                            {
                                                                jiaocuo.DOFade(0f, 1f).OnComplete(() =>   //文字淡出
                                                                {
                                                                    BoxA.SetActive(false);                //方块隐藏
                                                                    BoxB.SetActive(false);

                                                                    // The enter button shows and the scene changes only
                                                                    // after this 1 s camera move ends, as the load
                                                                    // destroys the camera and the button.
                                                                    Camera.main.transform.DOMoveY(0.2f, 1f).OnComplete(() =>         //镜头上移
                                                                    {
                                                                        jinru.SetActive(true);
                                                                        // LoadScene by name replaces the current scene and
                                                                        // needs "JiaochengSet" to be in the build's scene
                                                                        // list.
                                                                        SceneManager.LoadScene("JiaochengSet");     //场景切换
                                                                    });
                                                                });
                                                            });
                                                        });
                                                    });
                                                });
                                            });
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
    #endregion
}
