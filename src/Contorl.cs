/*
 * Controls one of two blocks, picked by isred. Each frame it casts two short sideways rays, moves
 * the block with A/D unless a ray hits, and treats a fall below y = -1 as a loss. On W the red
 * instance swaps the two blocks' x positions with tweens. The static flags isPass, isW, suo and
 * suo2 are shared by both instances and mirrored into OnButtonPressed; isPass and isW block all
 * input in Update. Start restores the saved level through loadNowPass, and a collision with a
 * "Box"-tagged object saves progress and ends the level once, latched by suo.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Contorl : MonoBehaviour
{
    public bool isred;
    public Speen speen;
    public Transform RedBox;
    public Transform LanBox;
    /// <summary>
    /// Static, so it is shared by both blocks. It is true while a swap animates and is cleared by
    /// FalseW 0.9 s after a block lands.
    /// </summary>
    public static bool isW;
    /// <summary>
    /// Static and shared. It is set on load, death or pass and stops input in Update until
    /// something clears it.
    /// </summary>
    public static bool isPass;
    public Transform Box;
    public float LanPos,RedPos;
    public LayerMask layer;

    public bool RedLeftCollide = false;
    public bool RedRightCollide = false;
    public bool LanLeftCollide = false;
    public bool LanRightCollide = false;

    public bool LanqianBool, LanhouBool;
    public Save save;
    public static bool NoKillNumber;
    public TenAnim tenAnim;
    public GameObject TenPass;
    public bool daiqian;
    public bool daihou;


    //判断是否躺下
    public static bool suo2;
    /// <summary>
    /// The XS fields copy the statics every frame so their values appear in the Inspector.
    /// </summary>
    public bool XSsuo2;
    public static RaycastHit2D qian;
    public static RaycastHit2D hou;

    //检测转换
    public bool RedqianBool, RedhouBool;
    public bool XSisPass;
    public bool XSisW;

    public static bool suo;

    /// <summary>
    /// Casts from the block's position plus offset and draws a debug ray, red on a hit and green
    /// otherwise. The returned hit converts to true only when a collider on the layer was found.
    /// </summary>
    private RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);
        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);
        return hit;
    }

    //读取这个游戏中通关的状态并保存
    private void loadNowPass()
    {
        // Example: a value of 1 calls TextDisAppear here and again in the final else branch. A
        // value of 15 is clamped to 10 but skips Textreturn, because the branches are an else-if
        // chain.
        int savedLevel = FindObjectOfType<Save>().ReadLoad1();

        if(savedLevel == 1)
        {
            FindObjectOfType<TenAnim>().TextDisAppear();
        }

        if (savedLevel > 10)
        {
            savedLevel = 10;

        }
        else if (savedLevel == 2)
        {

        }
        else if (savedLevel == 10)
        {
            FindObjectOfType<TenAnim>().Textreturn();
            Debug.Log("没有执行这个吗？");

        }
        else
        {
            //0 = 未修改的进度 1 = 第0（1）关[教程]
            FindObjectOfType<TextHelp>().HideHelp();
            FindObjectOfType<TenAnim>().TextDisAppear();
        }

        Debug.Log("读取关卡=" + savedLevel);


        // An unmodified save of 0 reaches the else branch above and is then treated as level 10.
        if (savedLevel == 0)
        {
            savedLevel = 10;
        }

        // Movement is frozen and isPass is raised before Speen, TopChoose and UIChange jump to the
        // level; Start clears isPass right after this returns.
        Speen.Nowmove = false;
        isPass = true;
        OnButtonPressed.isPass = true;
        FindObjectOfType<Speen>().End2(savedLevel);
        FindObjectOfType<TopChoose>().TopChooseMove(savedLevel);
        FindObjectOfType<UIChange>().PlayState();

    }

    // Start is called before the first frame update
    void Start()
    {
        tenAnim = FindObjectOfType<TenAnim>();
        tenAnim.TextDisAppear();


        loadNowPass();
        // GameObject.Find only returns active objects, so this is null if that object starts
        // inactive.
        TenPass = GameObject.Find("第十关");
        isPass = false;

    }

    /// <summary>
    /// Records both x positions, makes both colliders triggers so the blocks can pass through each
    /// other, and lifts both to local y 0.81 over 1 s. It then tweens them toward each other's
    /// recorded x over 2.5 s and restores physics at each block's arrival.
    /// </summary>
    public void Zhuanhuan()
    {
        print("执行转换了" + gameObject.name);
        RedPos = gameObject.transform.position.x;
        LanPos = LanBox.gameObject.transform.position.x;


        gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
        LanBox.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
        Box.DORotate(new Vector3(0, 0, 90), 0.3f);
        FindObjectOfType<LightMove>().MoveAnim();

        gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        LanBox.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        LanBox.transform.DOLocalMoveY(0.81f, 1);

        isW = true;
        // Both Rigidbody2D components are destroyed at the end of the frame so physics does not
        // fight the tweens. Each completion callback re-adds one.
        Destroy(LanBox.gameObject.GetComponent<Rigidbody2D>());
        Destroy(RedBox.gameObject.GetComponent<Rigidbody2D>());

        OnButtonPressed.isW = true;

        transform.DOLocalMoveY(0.81f, 1).OnComplete(() =>
        {
            if (isred)
            {
                transform.DOLocalMoveX(LanPos, 2.5f).OnComplete(() =>
                {
                    if (!gameObject.GetComponent<Rigidbody2D>())
                    {
                        gameObject.AddComponent<Rigidbody2D>();
                    }
                    gameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
                    // Tilts Box by the block's current z angle plus 45 degrees, after the
                    // 90-degree turn at the start.
                    Box.transform.DORotate(new Vector3(0, 0, transform.eulerAngles.z + 45), 0.8f);
                    gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                    // Both completion callbacks schedule FalseW, so input reopens 0.9 s after
                    // whichever block lands last.
                    Invoke("FalseW", 0.9f);
                    // Only the red block's arrival calls this, so it runs once per swap.
                    FindObjectOfType<SquareSkill>().redureNumber();


                });
                FindObjectOfType<LightMove>().MoveAnim();
                LanBox.transform.DOLocalMoveX(RedPos, 2.5f).OnComplete(() =>
                {
                    if (!LanBox.gameObject.GetComponent<Rigidbody2D>())
                    {
                        LanBox.gameObject.AddComponent<Rigidbody2D>();
                    }
                    LanBox.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
                    LanBox.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                    Invoke("FalseW", 0.9f);
                });
            }
            else
            {
                FindObjectOfType<LightMove>().MoveAnim();
                transform.DOLocalMoveX(RedBox.transform.position.x, 2.5f).OnComplete(() =>
                {
                    gameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
                    gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                    Invoke("FalseW", 0.9f);
                });
            }
        });
    }

    private void FalseW()
    {
        isW = false;
        OnButtonPressed.isW = false;
    }

    public void Over()
    {
        // Speen returns the level as a float, which is truncated to int before it is passed to
        // End.
        float level = FindObjectOfType<Speen>().querylevel();
        FindObjectOfType<Speen>().End((int)level);
    }

    

    private void Update()
    {
        XSisW = isW;
        XSsuo2 = suo2;
        XSisPass = isPass;

        //Raycast方向脚本
        qian = Raycast(new Vector2(0.1f, -0.02f), new Vector2(1, 0), 0.02f, layer);
        hou = Raycast(new Vector2(-0.1f, -0.02f), new Vector2(-1, 0), 0.02f, layer);

        // suo2 is set at the end of this branch and isPass during it, so a fall fires this only
        // once.
        if (transform.gameObject.transform.position.y < -1 && !suo2 && !isPass)
        {
            FindObjectOfType<MenuScene>().FalseScreen();

            Debug.Log("死亡触发 -over");
            FindObjectOfType<TatolAudioCtrl>().OverSound();
            // Delays the call to Speen.End by 1 s, giving the sound and screen change time to
            // play.
            Invoke("Over", 1f);

            //修复剪刀问题
            RedBox.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            LanBox.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            FindObjectOfType<Speen>().isOver = true;

            //判断踩到那些BUG
            isPass = true;
            OnButtonPressed.isPass = true;

            // Snaps both blocks upright in 0.01 s after the freeze.
            RedBox.gameObject.transform.DORotate(new Vector3(0, 0, 0), 0.01f);
            LanBox.gameObject.transform.DORotate(new Vector3(0, 0, 0), 0.01f);
            suo2 = true;
        }


        // 是哪个方块判定
        if (isred)
        {
            // Each instance points its own reference to the block it controls at itself every
            // frame.
            RedBox = gameObject.transform;

        }
        else
        {
            LanBox = gameObject.transform;
        }

        // This early return also skips the ray flags and movement below while a pass or swap is
        // running.
        if (isPass || isW)
        {
            return;
        }


        if (isred && Input.GetKeyDown(KeyCode.W))
        {

            // Refreshes Speen.RedHorStat and Speen.LanHorStat so the check below uses this frame's
            // state.
            FindObjectOfType<Speen>().CheckFKHorStat();

            // The swap needs both blocks lying flat; SquareSkill's count check sets NoKillNumber to
            // block it as well.
            if (!(Speen.RedHorStat && Speen.LanHorStat))
            {
                if (!Speen.RedHorStat)
                {
                    print("红色");
                }
                if (!Speen.LanHorStat)
                {
                    print("蓝色");
                }
                Debug.Log("W剪这里被卡主");
                return;

            }
            // SeSkillNumber must run before NoKillNumber is read, because it sets that flag.
            FindObjectOfType<SquareSkill>().SeSkillNumber();
            if (NoKillNumber)
            {
                return;
            }
            else
            {
                Debug.Log(gameObject.name + "还在执行这个啊" + (SquareSkill.number));

                Zhuanhuan();
            }
        }

        if(isred == true)
        {
            if (hou)
            {
                RedhouBool = true;
            }
            else
            {
                RedhouBool = false;
            }

            if (qian)
            {
                RedqianBool = true;
            }
            else
            {
                RedqianBool = false;

            }

            // The red block moves at 1 unit per second; at 60 fps that is about 0.0167 per frame.
            // A moves it left unless hou hits, and D moves it right unless qian hits.
            if (Input.GetKey(KeyCode.A))
            {
                if (!hou)
                {
                    gameObject.transform.position += new Vector3(-1, 0, 0) * Time.deltaTime;
                }
            }

            if (Input.GetKey(KeyCode.D))
            {
                if (!qian)
                {
                    gameObject.transform.position += new Vector3(1, 0, 0) * Time.deltaTime;
                }
            }

           

        }
        else //不是红色的判定
        {
            if (hou)
            {
                LanhouBool = true;
            }
            else
            {
                LanhouBool = false;
            }

            if (qian)
            {
                LanqianBool = true;
            }
            else
            {
                LanqianBool = false;

            }

            // The controls are mirrored here: A moves this block right, guarded by qian, and D
            // moves it left, guarded by hou. One key press therefore moves the two blocks in
            // opposite directions.
            if (Input.GetKey(KeyCode.A))
            {
                if (!qian)
                {
                    gameObject.transform.position += new Vector3(1, 0, 0) * Time.deltaTime;
                }
            }

            if (Input.GetKey(KeyCode.D))
            {
                if (!hou)
                {
                    transform.position += new Vector3(-1, 0, 0) * Time.deltaTime;
                }
            }
        }

    }

    //这个方法储存关卡到内存中
    public void SaveThisPass()
    {
        //数据都存储在这个里
        int currentLevel = (int)FindObjectOfType<Speen>().querylevel();
        //切换到当前关卡
        int savedLevel = FindObjectOfType<Save>().ReadLoad1();


        // Writes only if the current level is at least the saved one. Current 4 with saved 6
        // writes nothing; 6 with 6 rewrites 6.
        if (currentLevel >= savedLevel)
        {
            FindObjectOfType<Save>().save(currentLevel);

            Debug.Log("储存关卡了");
        }
        else
        {
            Debug.Log("你都没到高储存的关卡");
            return;
        }


    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Skipped while TenBox's animation runs, so the blocks touching during it do not count as
        // a pass.
        if (TenBox.isTenAnim)
        {
            return;
        }

        if (collision.gameObject.tag == "Box" && !isPass)
        {
            Debug.Log("发生了碰撞，但这怎么可能" + collision.gameObject.name);
            // suo latches the pass so it runs once; TenBox.ZhongAnim clears it again.
            if (!suo)
            {
                //收集数据 红色方块碰撞成功了
                isPass = true;
                OnButtonPressed.isPass = true;

                print("通关");
                Speen.Nowmove = false;

                SaveThisPass();

                FindObjectOfType<TextHelp>().HideHelp();
                FindObjectOfType<MusicCtrl>().PassM();
                speen.End();
                suo = true;
                FindObjectOfType<LightMove>().MoveAnim(1);

            }
        }

    }

    /// <summary>
    /// Reopens control after the pass animation, unless TenBox's sequence is running, which unlocks
    /// control itself.
    /// </summary>
    public void PassAnimEnd()
    {
        if (!TenBox.isTenAnim)
        {
            isPass = false;
            OnButtonPressed.isPass = false;
            Debug.Log("这个方法有没有被执行");
        }
    }

    public void Balance()
    {
    }

}
