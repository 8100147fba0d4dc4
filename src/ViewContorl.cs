/*
 * Runs the play view for two boxes, YellowBox and GreedBox, whose gravity this component switches
 * between up and down. The flow is: the level-select view, then play, then the end of an attempt,
 * then play again. Start freezes both boxes with the selection view showing, and OnPlays or
 * JiaocNowOnPlayer turn gravity back on. ChangeMod steps through three gravity modes using DOTween
 * chains. DoEnd, DoEnd2 and ZhanTing reset an attempt or toggle the pause view. The shared flags
 * CandoMove and CandoChange are cleared during animations and set again in the final callbacks,
 * while NowEnd makes any pending mode-change callbacks stop once an end sequence begins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ViewContorl : MonoBehaviour
{

    /// <summary>
    /// Both boxes need a Rigidbody2D and a BoxCollider2D. ChangeMod and parts of DoEnd use them
    /// without null checks, while other methods check first.
    /// </summary>
    public GameObject YellowBox;
    public GameObject GreedBox;
    public GameObject Sanjiao;
    public GameObject LevelAll;
    public GameObject NowLvevel;
    public GameObject[] Levels;
    /// <summary>
    /// The four lights tween to fixed world Y values. A lit pair moves to 5 and -1.5 when its box's
    /// gravity is flipped, and every pair returns to 1.5 and -4 at an end sequence.
    /// </summary>
    public GameObject Light_Yellow1;
    public GameObject Light_Yellow2;
    public GameObject Light_Greed1;
    public GameObject Light_Greed2;

    /// <summary>
    /// This is true while the selection or pause view is shown. It starts true, OnPlays and
    /// JiaocNowOnPlayer clear it, and ZhanTing toggles it.
    /// </summary>
    public bool isnowZhanting = true;

    public AudioClip fail;
    AudioSource audioSource;

    public GameObject left;
    public GameObject right;

    /// <summary>
    /// ChangeMod clears CandoChange and CandoMove before animating, and only the last completion
    /// callback of a mode, or an end sequence, sets them back to true.
    /// </summary>
    public bool CandoChange = true;

    public bool CandoMove = true;

    public GameMangerNo2 gameMangerNo2;

    /// <summary>
    /// When this is true at Start, the initial selection-view setup is skipped.
    /// </summary>
    public bool Nowchange = false;

    /// <summary>
    /// This is the last target Y given to Map by the pass branch of DoEnd.
    /// </summary>
    public float nowposY = 0;

    public GameObject Map;

    [Header("特殊关卡道具")]
    public GameObject level4Box1;
    public GameObject level4Box2;
    public GameObject level4box3;
    public GameObject level8box;

    /// <summary>
    /// Because this flag is static, every instance shares it and it keeps its value across scene
    /// loads. DoLevel8No flips it.
    /// </summary>
    public static bool Level8NowStatic = false;

    /// <summary>
    /// Index of the mode ChangeMod applies next. It cycles 0, 1, 2 and back to 0, and DoEnd and
    /// DoEnd2 reset it to 0.
    /// </summary>
    public int statics;
    /// <summary>
    /// ZhanTing opens the pause view only while this is true. OnPlays sets it, pausing clears it
    /// and resuming sets it again.
    /// </summary>
    public bool isendCamemove = false;
    public xuxian xuxian;
    /// <summary>
    /// These are true while level4Box2 or level4box3, respectively, is sliding in DoLevel4No.
    /// </summary>
    public bool NowMoveA = false;
    public bool NowMoveB = false;

    /// <summary>
    /// True from the start of DoEnd or DoEnd2 until that sequence finishes. Each ChangeMod step
    /// checks it first, so a mode change already in progress stops partway.
    /// </summary>
    public bool NowEnd = false;

    public SetLevel SetLevel;
    public GameObject Cygf;
    public GameObject GoNow;
    public GameObject zhanting;
    public GameObject zhantingbutton;

    public Save save;

    public bool isjiaoc = false;
    // Start is called before the first frame update
    void Start()
    {
        // Only DoEnd2 uses this source, to play the fail clip. DoEnd plays its sounds through
        // MusicCtrl instead.
        audioSource =gameObject.GetComponent<AudioSource>();
        // Shows the selection view, hides the move controls and sets gravity to 0, so the boxes
        // hang in place until play starts.
        if (!Nowchange)
        {
            
            LevelAll.SetActive(true);
            NowLvevel.SetActive(false);
            left.SetActive(false);
            right.SetActive(false);
            CandoMove = false;
            if (YellowBox.GetComponent<Rigidbody2D>() != null)
            {
                YellowBox.GetComponent<Rigidbody2D>().gravityScale = 0;
            }
            if (GreedBox.GetComponent<Rigidbody2D>() != null)
            {
                GreedBox.GetComponent<Rigidbody2D>().gravityScale = 0;
            }
        }
        
        
    }
    /// <summary>
    /// Turns gravity and movement back on like OnPlays does, but leaves all UI objects and
    /// isendCamemove unchanged.
    /// </summary>
    public void JiaocNowOnPlayer()
    {
        if (YellowBox.GetComponent<Rigidbody2D>()!=null)
        {
            YellowBox.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
        if (GreedBox.GetComponent<Rigidbody2D>() != null)
        {
            GreedBox.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
        isnowZhanting = false;
        CandoMove = true;
    }
    /// <summary>
    /// Leaves the selection view: it shows the controls, turns gravity back on and sets
    /// isendCamemove, so a later ZhanTing call can pause.
    /// </summary>
    public void OnPlays()
    {
        isnowZhanting = false;
        LevelAll.SetActive(false);
        left.SetActive(true);
        right.SetActive(true);
        CandoMove = true;
        GoNow.SetActive(false);
        isendCamemove = true;
        if (YellowBox.GetComponent<Rigidbody2D>() != null)
        {
            YellowBox.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
        if (GreedBox.GetComponent<Rigidbody2D>() != null)
        {
            GreedBox.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
        // Tutorial hints depend on the level: level 0 shows hint 1, level 1 ends hint 1 and shows
        // hint 2, and level 2 ends hint 2. Other levels change no hint.
        switch (gameMangerNo2.NowLevle)
        {
            case 0:
                gameMangerNo2.ShowJcText1();
                break;
            case 1:
                gameMangerNo2.EndJc1();
                gameMangerNo2.ShowJcText2();
                break;
            case 2:
                gameMangerNo2.EndJc2();
                break;
        }
    }


    /// <summary>
    /// Each call starts the gravity switch for the current statics value and then advances statics.
    /// Both boxes are made weightless first, so the scripted DOMoveY tweens are not fought by
    /// physics until the final callback sets gravity again.
    /// </summary>
    public void ChangeMod()
    {
        if (isjiaoc)
        {
            FindObjectOfType<Jiaocheng>().Jiaohu = true;
        }
        // The counter increases on every call, including calls that return early because NowEnd is
        // set.
        Jiaocheng.num++;

        // If NowEnd is already true, the case returns before any tween starts. These flags then
        // stay false until an end sequence sets them back to true.
        CandoMove = false;
        CandoChange = false;
        switch (statics) 
        {
            // Mode 0 raises both boxes by 0.2, then drops YellowBox by 0.8, a net drop of 0.6.
            // YellowBox then gets gravity -1, so it falls upward, while GreedBox keeps gravity 1.
            case 0:
                if (NowEnd)
                {
                    return;
                }
                YellowBox.GetComponent<Rigidbody2D>().gravityScale = 0;
                GreedBox.GetComponent<Rigidbody2D>().gravityScale = 0;
                // position.y is read when each tween is created. Inside a callback that means
                // after the earlier tween has ended, so each 0.8 step is measured from the
                // position the 0.2 step reached.
                YellowBox.transform.DOMoveY(YellowBox.transform.position.y + 0.2f, 1);
                GreedBox.transform.DOMoveY(GreedBox.transform.position.y + 0.2f, 1).OnComplete(() =>
                {
                    if (NowEnd)
                    {
                        return;
                    }
                    Light_Yellow1.transform.DOMoveY(5, 1);
                    Light_Yellow2.transform.DOMoveY(-1.5f, 1);
                    YellowBox.transform.DOMoveY(YellowBox.transform.position.y - 0.8f,1).OnComplete(() =>
                    {
                        if (NowEnd)
                        {
                            return;
                        }
                        YellowBox.GetComponent<Rigidbody2D>().gravityScale = -1;
                        GreedBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                        CandoMove = true;
                        CandoChange = true;
                    });
                    // Sanjiao turns to an absolute 60°, and the later modes turn it to 120° and
                    // 180°, so its angle marks the current mode.
                    Sanjiao.transform.DORotate(new Vector3(0, 0, 60), 1.5f);
                });

                break;
            // Mode 1 moves YellowBox down 0.2 and then up 0.8, and gives it gravity 1 again.
            // GreedBox moves up 0.2 and then down 0.8 and gets gravity -1. The yellow lights go
            // back to their rest positions and the green lights move out.
            case 1:
                if (NowEnd)
                {
                    return;
                }
                YellowBox.GetComponent<Rigidbody2D>().gravityScale = 0;
                GreedBox.GetComponent<Rigidbody2D>().gravityScale = 0;
                YellowBox.transform.DOMoveY(YellowBox.transform.position.y - 0.2f, 1);
                GreedBox.transform.DOMoveY(GreedBox.transform.position.y + 0.2f, 1).OnComplete(() =>
                {
                    if (NowEnd)
                    {
                        return;
                    }
                    YellowBox.transform.DOMoveY(YellowBox.transform.position.y+0.8f,1);
                    Light_Greed1.transform.DOMoveY(5, 1);
                    Light_Greed2.transform.DOMoveY(-1.5f, 1);
                    Light_Yellow1.transform.DOMoveY(1.5f,1);
                    Light_Yellow2.transform.DOMoveY(-4,1);
                    GreedBox.transform.DOMoveY(GreedBox.transform.position.y-0.8f,1).OnComplete(() =>
                    {
                        if (NowEnd)
                        {
                            return;
                        }
                        YellowBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                        GreedBox.GetComponent<Rigidbody2D>().gravityScale = -1;
                        CandoMove = true;
                        CandoChange = true;
                    });
                    Sanjiao.transform.DORotate(new Vector3(0, 0, 120), 1.5f);
                });

                break;
            // Mode 2 moves only GreedBox, down 0.2 and then up 0.8. It returns the green lights
            // and gives both boxes gravity 1, which is the layout mode 0 starts from.
            case 2:
                if (NowEnd)
                {
                    return;
                }
                YellowBox.GetComponent<Rigidbody2D>().gravityScale = 0;
                GreedBox.GetComponent<Rigidbody2D>().gravityScale = 0;
                GreedBox.transform.DOMoveY(GreedBox.transform.position.y - 0.2f, 1).OnComplete(() =>
                {
                    if (NowEnd)
                    {
                        return;
                    }
                    Light_Greed1.transform.DOMoveY(1.5f, 1);
                    Light_Greed2.transform.DOMoveY(-4, 1);
                    GreedBox.transform.DOMoveY(GreedBox.transform.position.y + 0.8f, 1).OnComplete(() =>
                    {
                        if (NowEnd)
                        {
                            return;
                        }
                        YellowBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                        GreedBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                        CandoMove = true;
                        CandoChange = true;
                    });
                    Sanjiao.transform.DORotate(new Vector3(0, 0, 180), 1.5f);
                });
                
                    // Setting statics to -1 here makes the statics++ below produce 0. For example,
                    // calls in states 0, 1, 2 and 0 leave statics at 1, 2, 0 and 1.
                    statics = -1;
                break;
        }
        statics++;
        
    }

    /// <summary>
    /// Ends an attempt. On a pass it plays pass music, scrolls Map up, saves progress and pulses
    /// the icon for the level. On a fail it plays fail music, spins the boxes and resets that
    /// level's props. Both paths recentre the boxes and finish by clearing NowEnd.
    /// </summary>
    public void DoEnd(bool die)
    {
        Cygf.gameObject.SetActive(false);
        Sanjiao.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 1).OnComplete(() =>
          {
              Sanjiao.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.5f);
          });
        statics = 0;

        NowEnd = true;

        // These null checks are needed because a die sequence that has destroyed the bodies may
        // still be running when this code runs.
        if (YellowBox.GetComponent<Rigidbody2D>() != null)
        {
            YellowBox.GetComponent<Rigidbody2D>().gravityScale = 0;
        }
        if (GreedBox.GetComponent<Rigidbody2D>() != null)
        {
            GreedBox.GetComponent<Rigidbody2D>().gravityScale = 0;
        }

        Light_Greed1.transform.DOMoveY(1.5f, 1);
        Light_Greed2.transform.DOMoveY(-4, 1);
        Light_Yellow1.transform.DOMoveY(1.5f, 1);
        Light_Yellow2.transform.DOMoveY(-4, 1);

        if (die)
        {
            FindObjectOfType<MusicCtrl>().No2fail();

            if (YellowBox.GetComponent<Rigidbody2D>() != null)
            {
                // Destroy removes each body at the end of the frame, so the recentring tween moves
                // the boxes without physics. The fail callback adds new bodies later.
                Destroy(YellowBox.GetComponent<Rigidbody2D>());
            }
            if (GreedBox.GetComponent<Rigidbody2D>() != null)
            {
                Destroy(GreedBox.GetComponent<Rigidbody2D>());
            }
        }
        else
        {
            FindObjectOfType<MusicCtrl>().PassM();
        }

        YellowBox.transform.DOMove(new Vector3(-1, 0, 0), 1);
        // Both moves last 1 s, so GreedBox's completion callback marks the point where both boxes
        // are centred.
        GreedBox.transform.DOMove(new Vector3(1, 0, 0), 1).OnComplete(() =>
        {
            Camera.main.DOOrthoSize(1.3f, 0.8f);

            // While the boxes zoom and reset, their colliders act as triggers so they pass through
            // level geometry instead of colliding with it.
            YellowBox.GetComponent<BoxCollider2D>().isTrigger = true;
            GreedBox.GetComponent<BoxCollider2D>().isTrigger = true;

            if (!die)
            {
                NowLvevel.SetActive(true);
                // Map rises by 2.8 when nowposY equals 6.2, and by 2.5 otherwise. For example,
                // with Map at y 0 and nowposY 0, both Map and nowposY go to 2.5.
                if (nowposY == 6.2f)
                {
                    nowposY = Map.transform.position.y + 2.8f;
                }
                else
                {
                    nowposY = Map.transform.position.y + 2.5f;
                }
                Map.transform.DOMoveY(nowposY, 1).OnComplete(() =>
                {
                    print("现在的是  " + gameMangerNo2.NowLevle);
                    // Saved progress only ever increases. If the stored value is 3, passing level
                    // 3 stores 4, while passing level 1 leaves 4 unchanged.
                    if (gameMangerNo2.NowLevle >= save.ReadLoad2())
                    {
                        save.save2(gameMangerNo2.NowLevle + 1);
                    }

                    // The icon is looked up in Levels by NowLevle inside the callback, so NowLevle
                    // must be a valid index into Levels. The icon grows to 0.35 and then shrinks
                    // back to 0.234344.
                    Levels[gameMangerNo2.NowLevle].gameObject.transform.DOScale(new Vector3(0.35f, 0.35f, 0.35f), 0.4f).OnComplete(() =>
                    {
                        Levels[gameMangerNo2.NowLevle].transform.DOScale(new Vector3(0.234344f, 0.234344f, 0.234344f), 0.4f).OnComplete(() =>
                        {
                            // The pass path never destroys the bodies, so these unchecked
                            // GetComponent calls find them.
                            YellowBox.GetComponent<BoxCollider2D>().isTrigger = false;
                            GreedBox.GetComponent<BoxCollider2D>().isTrigger = false;

                            YellowBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                            GreedBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                            CandoMove = true;
                            CandoChange = true;

                            // With a duration of 0, these tweens snap the boxes back to their
                            // start points.
                            YellowBox.transform.DOMove(new Vector3(-1, 0, 0),0);
                            GreedBox.transform.DOMove(new Vector3(1, 0, 0), 0);
                            Camera.main.DOOrthoSize(1.1f, 0.8f).OnComplete(() => 
                            {
                                // The hints here follow the same levels as in OnPlays, except that
                                // level 2 also ends hint 1. Level 4 additionally resets its props.
                                if (gameMangerNo2.NowLevle == 0)
                                {
                                    gameMangerNo2.ShowJcText1();
                                }
                                if (gameMangerNo2.NowLevle == 1)
                                {
                                    gameMangerNo2.EndJc1();
                                    gameMangerNo2.ShowJcText2();
                                }
                                if (gameMangerNo2.NowLevle == 2)
                                {
                                    gameMangerNo2.EndJc1();
                                    gameMangerNo2.EndJc2();
                                }
                                if (gameMangerNo2.NowLevle == 4)
                                {
                                    DoLevel4Restar();
                                }
                                NowLvevel.SetActive(false);
                            });
                            // NowEnd is cleared as soon as the final zoom starts, before its
                            // callback runs, so ChangeMod works again from that point.
                            NowEnd = false;
                        });

                    });
                    
                    
                });
            }
            else
                {
                    CandoMove = false;
                    YellowBox.transform.DORotate(new Vector3(0, 0, YellowBox.transform.rotation.z - 180), 1);
                    GreedBox.transform.DORotate(new Vector3(0, 0, YellowBox.transform.rotation.z - 180), 1).OnComplete(() =>
                    {

                        // AddComponent creates a new body with default settings, so gravityScale
                        // is 1 and velocity is zero without either being set here.
                        if (YellowBox.GetComponent<Rigidbody2D>() == null)
                        {
                            YellowBox.AddComponent<Rigidbody2D>();
                        }
                        if (GreedBox.GetComponent<Rigidbody2D>() == null)
                        {
                            GreedBox.AddComponent<Rigidbody2D>();
                        }
                        YellowBox.GetComponent<BoxCollider2D>().isTrigger = false;
                        GreedBox.GetComponent<BoxCollider2D>().isTrigger = false;

                        CandoMove = true;
                        CandoChange = true;
                        Camera.main.DOOrthoSize(1.1f, 0.8f);
                        // The hints here are keyed one level higher than in the pass path: for
                        // example, hint 1 appears at level 1 here but at level 0 there.
                        if (gameMangerNo2.NowLevle == 1)
                        {
                            gameMangerNo2.ShowJcText1();
                        }
                        if (gameMangerNo2.NowLevle == 2)
                        {
                            gameMangerNo2.EndJc1();
                            gameMangerNo2.ShowJcText2();
                        }
                        if (gameMangerNo2.NowLevle == 3)
                        {
                            gameMangerNo2.EndJc1();
                            gameMangerNo2.EndJc2();
                        }
                        // The special props for levels 4, 5, 6 and 8 are reset so a retry starts
                        // from their initial layout.
                        if (gameMangerNo2.NowLevle == 4)
                        {
                            DoLevel4Restar();
                        }
                        if (gameMangerNo2.NowLevle == 5)
                        {
                            xuxian.Restart();
                        }
                        if (gameMangerNo2.NowLevle == 6)
                        {
                            FindObjectOfType<Level6yuanjiao>().Resart();
                        }
                        if (gameMangerNo2.NowLevle == 8)
                        {
                            RestarLevel8();
                        }
                        NowEnd = false;
                    });
                }
             });
        // These rotations run at the same time as the recentring moves above, and both boxes
        // return upright within the same 1 s.
        YellowBox.transform.DORotate(new Vector3(0, 0,0), 1);
        GreedBox.transform.DORotate(new Vector3(0, 0, 0), 1);
    }
    /// <summary>
    /// Toggles pause. Every call asks MusicCtrl to retry, shows Cygf and GoNow, and refreshes the
    /// SetLevel view. If play is running and isendCamemove is set, it zooms out to the selection
    /// view. If the view is paused, it zooms back in and restarts the attempt through DoEnd2(true).
    /// Because isnowZhanting starts as true, a call made before OnPlays takes the resume branch.
    /// </summary>
    public void ZhanTing()
    {
        print("执行暂停了");
        FindObjectOfType<MusicCtrl>().ReTry();
        Cygf.SetActive(true);
        SetLevel.UpdataZhanView();
        GoNow.SetActive(true);
        if (!isnowZhanting)
        {
            // When play is running but isendCamemove is false, only the common steps above run.
            if (isendCamemove)
            {
                print("执行A");
                zhanting.SetActive(true);
                LevelAll.SetActive(true);
                NowLvevel.SetActive(false);

                left.SetActive(false);
                right.SetActive(false);
                CandoMove = false;

                Camera.main.DOOrthoSize(1.56f, 1).OnComplete(() =>
                {

                });

                isendCamemove = false;

                isnowZhanting = true;
                
            }
            
        }
        else
        {
            print("执行B");
            isnowZhanting = false;
            zhanting.SetActive(false);
            Camera.main.DOOrthoSize(1.1f, 1).OnComplete(() =>
            {
                GoNow.SetActive(false);
                LevelAll.SetActive(false);
                NowLvevel.SetActive(true);

                left.SetActive(true);
                right.SetActive(true);
                CandoMove = true;
                isendCamemove = true;
                DoEnd2(true);
            });
        }
    }

    /// <summary>
    /// Shows the same view as the pause branch of ZhanTing, but does not change isnowZhanting or
    /// isendCamemove and does not show the zhanting panel.
    /// </summary>
    public void Doend()
    {
        LevelAll.SetActive(true);
        NowLvevel.SetActive(false);

        left.SetActive(false);
        right.SetActive(false);
        CandoMove = false;

        Camera.main.DOOrthoSize(1.56f, 1).OnComplete(() =>
        {

        });
    }
    /// <summary>
    /// Turns level4Box1 a further 90° and moves each sliding box to the other side. A box at x ≥ 1
    /// goes to -1.38, and any other box goes to 1.38. So a box at 1.38 moves to -1.38, and the next
    /// call moves it back.
    /// </summary>
    public void DoLevel4No()
    {
        level4Box1.transform.DORotate(new Vector3(0, 0, level4Box1.transform.rotation.eulerAngles.z + 90), 1);
        if (level4Box2.transform.position.x >= 1)
        {
            NowMoveA = true;
            level4Box2.transform.DOMoveX(-1.38f, 1.2f).OnComplete(() =>
            {
                NowMoveA = false;
            });
        }
        else
        {
            NowMoveA = true;
            level4Box2.transform.DOMoveX(1.38f, 1.2f).OnComplete(() =>
            {
                NowMoveA = false;
            });
        }

        if (level4box3.transform.position.x >= 1)
        {
            NowMoveB = true;
            level4box3.transform.DOMoveX(-1.38f, 1.2f).OnComplete(() =>
            {
                NowMoveB = false;
            });
        }
        else
        {
            NowMoveB = true;
            level4box3.transform.DOMoveX(1.38f, 1.2f).OnComplete(() =>
            {
                NowMoveB = false;
            });
        }
        
    }

    /// <summary>
    /// Puts the level 4 props back in the layout that DoLevel4No starts from: rotation 0,
    /// level4Box2 at x 1.38 and level4box3 at x -1.38.
    /// </summary>
    public void DoLevel4Restar()
    {
        level4Box1.transform.DORotate(new Vector3(0, 0, 0), 0.5f);

        level4Box2.transform.DOMoveX( 1.38f, 0.5f);
        level4box3.transform.DOMoveX( -1.38f, 0.5f);

    }

    /// <summary>
    /// Each call turns level8box a further 45° and shrinks it by 0.04 on x and y. For example, a
    /// scale of 0.9083357 becomes 0.8683357, while z is set to 1.
    /// </summary>
    public void DoLevel8No()
    {
        level8box.transform.DORotate(new Vector3(0, 0, level8box.transform.rotation.eulerAngles.z + 45), 1);

        level8box.transform.DOScale(new Vector3(level8box.transform.localScale.x - 0.04f, level8box.transform.localScale.y - 0.04f, 1), 1);

        if (Level8NowStatic)
        {
            Level8NowStatic = false;
        }
        else
        {
            Level8NowStatic = true;
        }
    }
    /// <summary>
    /// The scale snaps back at once because the duration is 0. The rotation that DoLevel8No added
    /// and Level8NowStatic are left unchanged.
    /// </summary>
    public void RestarLevel8()
    {
        level8box.transform.DOScale(new Vector3(0.9083357f, 0.9083357f, 0.9083357f), 0);
    }
    IEnumerator waitTime(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    }
    /// <summary>
    /// A shorter form of DoEnd's fail path, used when resuming from pause. It plays the fail clip
    /// on the local AudioSource, skips the camera zoom and spin, and re-adds the bodies as soon as
    /// the 1 s move ends. When die is false it plays no sound and destroys nothing, but it ends
    /// with the same reset.
    /// </summary>
    public void DoEnd2(bool die)
    {
        print("执行doend2了");
        Cygf.gameObject.SetActive(false);
        Sanjiao.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 1).OnComplete(() =>
        {
            Sanjiao.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.5f);
        });
        statics = 0;

        NowEnd = true;

        if (YellowBox.GetComponent<Rigidbody2D>() != null)
        {
            YellowBox.GetComponent<Rigidbody2D>().gravityScale = 0;
        }
        if (GreedBox.GetComponent<Rigidbody2D>() != null)
        {
            GreedBox.GetComponent<Rigidbody2D>().gravityScale = 0;
        }

        Light_Greed1.transform.DOMoveY(1.5f, 1);
        Light_Greed2.transform.DOMoveY(-4, 1);
        Light_Yellow1.transform.DOMoveY(1.5f, 1);
        Light_Yellow2.transform.DOMoveY(-4, 1);

        if (die)
        {
            audioSource.clip = fail;
            audioSource.Play();

            if (YellowBox.GetComponent<Rigidbody2D>() != null)
            {
                Destroy(YellowBox.GetComponent<Rigidbody2D>());
            }
            if (GreedBox.GetComponent<Rigidbody2D>() != null)
            {
                Destroy(GreedBox.GetComponent<Rigidbody2D>());
            }
        }

        YellowBox.transform.DOMove(new Vector3(-1, 0, 0), 1);
        GreedBox.transform.DOMove(new Vector3(1, 0, 0), 1).OnComplete(() =>
        {

            YellowBox.GetComponent<BoxCollider2D>().isTrigger = true;
            GreedBox.GetComponent<BoxCollider2D>().isTrigger = true;

            CandoMove = false;
            // The bodies were destroyed at least one frame before this callback runs, so these
            // checks find them missing and add new bodies with zero velocity.
            if (YellowBox.GetComponent<Rigidbody2D>() == null)
            {
                YellowBox.AddComponent<Rigidbody2D>();
            }
            if (GreedBox.GetComponent<Rigidbody2D>() == null)
            {
                GreedBox.AddComponent<Rigidbody2D>();
            }
            YellowBox.GetComponent<BoxCollider2D>().isTrigger = false;
            GreedBox.GetComponent<BoxCollider2D>().isTrigger = false;

            CandoMove = true;
            CandoChange = true;
            // The hints and prop resets here match the fail path of DoEnd, with the same one-level
            // offset from the pass path.
            if (gameMangerNo2.NowLevle == 1)
            {
                gameMangerNo2.ShowJcText1();
            }
            if (gameMangerNo2.NowLevle == 2)
            {
                gameMangerNo2.EndJc1();
                gameMangerNo2.ShowJcText2();
            }
            if (gameMangerNo2.NowLevle == 3)
            {
                gameMangerNo2.EndJc1();
                gameMangerNo2.EndJc2();
            }
            if (gameMangerNo2.NowLevle == 4)
            {
                DoLevel4Restar();
            }
            if (gameMangerNo2.NowLevle == 5)
            {
                xuxian.Restart();
            }
            if (gameMangerNo2.NowLevle == 6)
            {
                FindObjectOfType<Level6yuanjiao>().Resart();
            }
            if (gameMangerNo2.NowLevle == 8)
            {
                RestarLevel8();
            }
            NowEnd = false;
        });
        YellowBox.transform.DORotate(new Vector3(0, 0, 0), 1);
        GreedBox.transform.DORotate(new Vector3(0, 0, 0), 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
