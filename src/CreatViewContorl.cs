/*
 * Moves the two boxes, the triangle and the camera between editing and play, using DOTween tweens
 * whose OnComplete callbacks set the state flags. Start freezes both boxes when Nowchange is
 * false, and OnPlays gives them gravity 1 again and shows the left and right controls. ChangeMod
 * steps through three gravity arrangements picked by statics in the order 0, 1, 2 and back to 0.
 * DoEnd resets that cycle and raises NowEnd, so callbacks still queued by ChangeMod stop early.
 * CandoMove and CandoChange are cleared while a tween runs and set again when it ends; the
 * remaining methods toggle panels and pass Save on to CreatMap.
 */
using UnityEngine;
using DG.Tweening;
public class CreatViewContorl : MonoBehaviour
{
    public GameObject YellowBox;
    public GameObject GreedBox;
    public GameObject Sanjiao;
    /// <summary>
    /// Save calls NowSave on this CreatMap.
    /// </summary>
    public CreatMap creatMap;
    /// <summary>
    /// DoCreatMap hides this object and DoMenu shows it again.
    /// </summary>
    public GameObject CreatMaps;
    public GameObject DeletMenu;
    public GameObject left;
    public GameObject right;
    public bool Nowchange;//用于标记是否在创作模式,不是就是游戏模式


    //相机变换的标记
    public float nowposY;
    /// <summary>
    /// Picks the next ChangeMod arrangement. Only 0, 1 and 2 have a case; case 2 sets it to -1, so
    /// the increment at the end of ChangeMod wraps it back to 0.
    /// </summary>
    public int statics;
    /// <summary>
    /// True once the play controls are up. ZhanTing only zooms out while it is true, and the
    /// callback that ends a resume sets it back.
    /// </summary>
    public bool isendCamemove;
    public bool NowMoveA;
    public bool NowMoveB;
    /// <summary>
    /// Starts true, so the first ZhanTing call resumes rather than pauses; OnPlays clears it.
    /// </summary>
    public bool isnowZhanting = true;
    public GameObject Deletmenu2;
    /// <summary>
    /// DoEnd sets it before starting its tweens, and only the die branch of DoEnd clears it, when
    /// the spin ends. While it is true, ChangeMod and all its queued callbacks return without
    /// changing gravity.
    /// </summary>
    public bool NowEnd;//标记地图是否结束
    /// <summary>
    /// Cleared at the start of ChangeMod and set again only in the last callback of a case, so it
    /// stays false for the whole two-second animation.
    /// </summary>
    public bool CandoChange = true;
    public bool CandoMove = true;
    void Start()
    {
        // In game mode the arrow buttons are hidden and both boxes get zero gravity, so they hang
        // in place until OnPlays gives them gravity 1.
        if (!Nowchange)
        {
            left.SetActive(false);
            right.SetActive(false);
            CandoMove = false;//用于标记能否能通过按钮控制玩家移动 
            // A box may have no Rigidbody2D, so each one is checked before its gravity is set.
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
    /// Shows the arrow buttons, allows movement and marks the camera as settled. Because
    /// isnowZhanting is cleared, the next ZhanTing call pauses instead of resuming.
    /// </summary>
    public void OnPlays()//用于游戏进入创作程序（在创作界面从菜单栏点击进入创造）
    {   isnowZhanting = false;
        left.SetActive(true);
        right.SetActive(true);
        CandoMove = true;
        isendCamemove = true;
       if(YellowBox.GetComponent<Rigidbody2D>() != null)
        {
            YellowBox.GetComponent<Rigidbody2D>().gravityScale = 1;

        }
       if(GreedBox.GetComponent<Rigidbody2D>() != null)
        {
            GreedBox.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
    }
   /// <summary>
   /// Every case follows the same pattern. It zeroes gravity and makes the colliders triggers so
   /// the boxes pass through geometry. It nudges them 0.2 over one second, then moves them 0.8 over
   /// another second while the triangle turns for 1.5 seconds. At the end it sets the new gravity
   /// signs and makes the colliders solid again. Example: with statics 0, yellow ends with gravity
   /// -1 and green with 1, the triangle sits at 60 degrees, and statics becomes 1.
   /// </summary>
   public void ChangeMod()
    {
        CandoMove = false;
        CandoChange = false;
        //控制箱子的转换
        switch (statics)
        {
            case 0:
                //重力转化为yellow为-1,green为1
                if (NowEnd) { return; }
                YellowBox.GetComponent<Rigidbody2D>().gravityScale = 0;
                GreedBox.GetComponent<Rigidbody2D>().gravityScale = 0;
                YellowBox.GetComponent<BoxCollider2D>().isTrigger = true;
                GreedBox.GetComponent<BoxCollider2D>().isTrigger = true;

                // Both nudges rise 0.2 and last 1 second, so the callback on the green tween also
                // fires when yellow's nudge ends.
                YellowBox.transform.DOMoveY(YellowBox.transform.position.y + 0.2f, 1f);
                GreedBox.transform.DOMoveY(GreedBox.transform.position.y + 0.2f, 1).OnComplete(

                    () =>//箱子向远处飞
                    {
                        if (NowEnd) { return; }
                        // The 0.8 drop counts from the nudged position: yellow goes from y to
                        // y+0.2 and then ends at y-0.6.
                        YellowBox.transform.DOMoveY(YellowBox.transform.position.y - 0.8f, 1).OnComplete(
                            () =>//箱子向地面飞
                            {
                                if (NowEnd) { return; }
                                // A negative gravityScale pulls yellow upward, so the two boxes
                                // are pulled in opposite directions.
                                YellowBox.GetComponent<Rigidbody2D>().gravityScale = -1;
                                GreedBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                                YellowBox.GetComponent<BoxCollider2D>().isTrigger = false;
                                GreedBox.GetComponent<BoxCollider2D>().isTrigger = false;
                                CandoMove = true;

                                CandoChange = true;
                            }
                            );//箱子落下

                        // The rotation is absolute: 60 here, 120 and 180 in the later cases. Each
                        // cycle therefore returns to the same three angles instead of adding to
                        // them.
                        Sanjiao.transform.DORotate(new Vector3(0, 0, 60), 1.5f);

                    }
                ); //转动三角形

                break;
            case 1:
                if (NowEnd) { return; }
                YellowBox.GetComponent<Rigidbody2D>().gravityScale = 0;
                GreedBox.GetComponent<Rigidbody2D>().gravityScale = 0;
                YellowBox.GetComponent<BoxCollider2D>().isTrigger = true;
                GreedBox.GetComponent<BoxCollider2D>().isTrigger = true;
                //重力转化为yellow为1,green为-1
                YellowBox.transform.DOMoveY(YellowBox.transform.position.y - 0.2f, 1f);
                GreedBox.transform.DOMoveY(GreedBox.transform.position.y + 0.2f, 1).OnComplete(
                    () =>//箱子向远处飞
                    {
                        if (NowEnd) { return; }
                        YellowBox.transform.DOMoveY(YellowBox.transform.position.y + 0.8f, 1);
                        GreedBox.transform.DOMoveY(GreedBox.transform.position.y - 0.8f, 1).OnComplete(
                            () =>//箱子向地面飞
                            {
                                if (NowEnd) { return; }
                                YellowBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                                GreedBox.GetComponent<Rigidbody2D>().gravityScale = -1;
                                YellowBox.GetComponent<BoxCollider2D>().isTrigger = false;
                                GreedBox.GetComponent<BoxCollider2D>().isTrigger = false;
                                CandoMove = true;

                                CandoChange = true;
                           
                                
                            }
                            );//箱子落下
                        Sanjiao.transform.DORotate(new Vector3(0, 0, 120), 1.5f);

                    }
                );//转动三角形
                break;
            case 2:
                // Only green is tweened here, down 0.2 and then up 0.8, and both boxes end with
                // gravity 1.
                if (NowEnd) { return; }
                YellowBox.GetComponent<Rigidbody2D>().gravityScale = 0;
                GreedBox.GetComponent<Rigidbody2D>().gravityScale = 0;
                YellowBox.GetComponent<BoxCollider2D>().isTrigger = true;
                GreedBox.GetComponent<BoxCollider2D>().isTrigger = true;
                //重力转化为green为1,yellow为1
                GreedBox.transform.DOMoveY(GreedBox.transform.position.y - 0.2f, 1).OnComplete(
                    () =>//箱子向远处飞
                    {
                        if (NowEnd) { return; }
                        GreedBox.transform.DOMoveY(GreedBox.transform.position.y + 0.8f, 1).OnComplete(
                            () =>//箱子向地面飞
                            {
                                if (NowEnd) { return; }
                                YellowBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                                GreedBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                                YellowBox.GetComponent<BoxCollider2D>().isTrigger = false;
                                GreedBox.GetComponent<BoxCollider2D>().isTrigger = false;
                                CandoMove = true;    
                                CandoChange = true;
                            }
                            );//箱子落下
                        Sanjiao.transform.DORotate(new Vector3(0, 0, 180), 1.5f);


                    }
                );//转动三角形
                // The increment below turns this -1 into 0, so the next call starts the cycle
                // again.
                statics = -1;
                break;
        }
        // Runs as soon as the first tweens are queued, not when they finish, so statics already
        // names the next case while the animation plays.
        statics++;

    }
    /// <summary>
    /// Ends a level. The triangle pulses to scale 0.5 and then 0.4, the gravity cycle resets and
    /// the boxes freeze, then tween over one second to x -1 and x 1 while their rotation returns to
    /// zero. When the move ends, the camera zooms to 1.3 and the colliders become triggers. With
    /// die true, the bodies are destroyed at the start and added back after a half turn. The
    /// colliders then become solid, the camera returns to 1.1 and NowEnd is cleared.
    /// </summary>
    public void DoEnd(bool die)
    {
        Sanjiao.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 1).OnComplete(
            () =>
            {
                Sanjiao.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.5f);
            }
            );
        statics = 0;
        // Set before any tween starts, so callbacks still pending from ChangeMod see it and
        // return.
        NowEnd = true;
        if(YellowBox.GetComponent<Rigidbody2D>()!=null)
        {
            YellowBox.GetComponent<Rigidbody2D>().gravityScale = 0;
        }
        if (GreedBox.GetComponent<Rigidbody2D>() != null)
        {
            GreedBox.GetComponent<Rigidbody2D>().gravityScale = 0;
        }
        if(die)
        {
            if (YellowBox.GetComponent<Rigidbody2D>() != null)
            { Destroy(YellowBox.GetComponent<Rigidbody2D>()); }//判断是否需要销毁
            if (GreedBox.GetComponent<Rigidbody2D>() != null)
            { Destroy(GreedBox.GetComponent<Rigidbody2D>()); }
        }
        
        YellowBox.transform.DOMove(new Vector3(-1, 0, 0), 1);
        GreedBox.transform.DOMove(new Vector3(1, 0, 0), 1).OnComplete(
            () =>
            {
                Camera.main.DOOrthoSize(1.3f, 0.8f);
                YellowBox.GetComponent<BoxCollider2D>().isTrigger = true;
                GreedBox.GetComponent<BoxCollider2D>().isTrigger = true;
                if(die)
                {
                  
                    CandoMove = false;
                    YellowBox.transform.DORotate(new Vector3(0, 0, YellowBox.transform.rotation.z - 180),1);
                    GreedBox.transform.DORotate(new Vector3(0, 0, YellowBox.transform.rotation.z - 180), 1).OnComplete(
                        () =>
                        {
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
                            NowEnd = false;

                        }
                        
                        
                        
                        
                        );
                }


            }
            
            );
        // These rotation tweens start together with the move, not after it.
        YellowBox.transform.DORotate(new Vector3(0,0, 0), 1);
        GreedBox.transform.DORotate(new Vector3(0, 0, 0), 1);

    }

    /// <summary>
    /// Toggles pause. A pause only happens while the camera is settled: the controls hide, movement
    /// stops and the camera zooms out to 1.56. A resume clears the pause flag at once but shows the
    /// controls only after the one-second zoom back to 1.1. Any call during that zoom does nothing,
    /// because isendCamemove is still false.
    /// </summary>
    public void ZhanTing()
    {
        if(!isnowZhanting)
        {
            if (isendCamemove)//判断是否在移动中
            {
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
            isnowZhanting = false;
            Camera.main.DOOrthoSize(1.1f, 1).OnComplete(() =>
            {
                left.SetActive(true);
                right.SetActive(true);
                CandoMove = true;
                isendCamemove = true;
            });
        }

    }

    public void DoCreatMap()
    {
         CreatMaps.SetActive(false);
    }
    public void DoMenu()
    {
        CreatMaps.SetActive(true);
    }
    public void Save()
    {
        creatMap.NowSave();

    }
   /// <summary>
   /// Both delete panels are switched on before Deletmenu2 scales up, because an inactive object
   /// would not show the tween. DontShowDeleButton does the reverse and switches them off only
   /// after the shrink ends.
   /// </summary>
   public void ShowDeleButton()
    {
        Deletmenu2.SetActive(true);
        DeletMenu.SetActive(true);
        Deletmenu2.transform.DOScale(new Vector3(1, 1, 1), 1);
    }
    public void DontShowDeleButton()
    {
        Deletmenu2.transform.DOScale(new Vector3(0, 0, 0), 1).OnComplete(() =>
        {
            Deletmenu2.SetActive(false);
            DeletMenu.SetActive(false);
        });
    }
}
