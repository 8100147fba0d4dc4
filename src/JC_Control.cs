/*
 * Moves one of two paired blocks, red or blue as chosen by isred, in a 2D stage. Each frame it
 * reads A and D to move its block, and short side raycasts stop it at obstacles. On the red block,
 * W starts Zhuanhuan, which lifts both blocks, swaps their x places with DOTween and drops them
 * back under gravity. Static flags such as isW, isPass, suo and suo2 are shared by every instance
 * and gate input while a swap, pass or death runs. Falling below y = -1 hides the buttons and
 * schedules Over a second later, while hitting a Box-tagged object marks the stage passed and may
 * show the next text or the ending.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.GameCenter;

public class JC_Control : MonoBehaviour
{
    //如果是红色则为真
    public bool isred;
    //渐显
    public Speen speen;
    //红GameObject
    public Transform RedBox;
    //蓝GameObject
    public Transform LanBox;
    //是否执行W
    public static bool isW;
    /// <summary>
    /// Static pass latch, set by a finish collision or by falling. While it is true Update skips
    /// all input, and PassAnimEnd or Over clears it.
    /// </summary>
    public static bool isPass;
    //记录的是当前的加入脚本的GameObject
    public Transform Box;
    /// <summary>
    /// x positions captured at the start of a swap. Each block moves to the other's value.
    /// </summary>
    public float LanPos;
    public float RedPos;
    /// <summary>
    /// Layers the side rays test against.
    /// </summary>
    public LayerMask layer;
    //射线以及射线的删除
    public bool RedLeftCollide;
    public bool RedRightCollide;
    public bool LanLeftCollide;
    public bool LanRightCollide;
     public bool LanqianBool;
    public bool LanhouBool;
    public Save save;

    public static bool NoKillNumber;
    public TenAnim tenAnim;
    public GameObject TenPass;
    public bool daiqian;
    public bool daihou;
    /// <summary>
    /// Static death latch, set when the fall check fires so it runs only once, and cleared by Over.
    /// </summary>
    public static bool suo2;
    public bool XSsuo2;
    public static RaycastHit2D qian;
    public static RaycastHit2D hou;
    /// <summary>
    /// Inspector copies of the ray results, written in Update only for this instance's colour.
    /// </summary>
    public bool RedqianBool;
    public bool RedhouBool;
    /// <summary>
    /// Inspector mirrors of the static flags, copied every frame so they show on each object.
    /// </summary>
    public bool XSisPass;
    public bool XSisW;
    public GameObject MoveLeftPos;
    public GameObject MoveRightPos;
    //过场判断
    public static bool  guochang1;
    /// <summary>
    /// Arms the check in Update that shows the fourth-part text once the blue block is left of x =
    /// 2. Update clears it after firing.
    /// </summary>
    public static bool guochang3;
    public bool guochang3_1;
    //记录蓝色盒子的x
    public float LanBoxPosx;

    /// <summary>
    /// Static lock. While it is true, Box collisions do not count as passing.
    /// </summary>
    public static bool suo;
    //碰撞物检测
    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        // Casts from the object's position plus the offset, and draws the ray red on a hit or
        // green otherwise.
        Vector2 pos = transform.position;

        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);

        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);

        return hit;
    }

    void loadNowPass()
    {
        // Level 1 hides the text here and again in the final else. Values above 10 clamp to 10
        // without touching the text, 2 changes nothing, and 10 calls Textreturn. Any other value,
        // including 0, hides both the help and the text.
        int level = FindObjectOfType<Save>().ReadLoad1();
        if (level == 1)
        {
            FindObjectOfType<TenAnim>().TextDisAppear();
        }


        if (level > 10)
        { level = 10; }
        else if (level == 2)
        { }
        else if (level == 10)
        {
            FindObjectOfType<TenAnim>().Textreturn();
            Debug.Log("没有执行这个吗？");
        }
        else
        {

            FindObjectOfType<TextHelp>().HideHelp();
            FindObjectOfType<TenAnim>().TextDisAppear();
        }

        Debug.Log("读取关卡=" + level);
 
        // 0 becomes 10 only after the text branches, so a 0 hides the help yet opens the UI at
        // level 10.
        if (level == 0)
        {
            level = 10;
        }
        // Input is frozen through the other controllers' flags before Speen, TopChoose and
        // UIChange move to the level.
        Speen.Nowmove = false;
        Contorl.isPass = true;
        OnButtonPressed.isPass = true;
        FindObjectOfType<Speen>().End2(level);
        FindObjectOfType<TopChoose>().TopChooseMove(level);
       FindObjectOfType<UIChange>().PlayState();

    }

    void Start()
    {
        isPass = false;
    }


    public void Zhuanhuan()
    {
        
        // Buttons are hidden first, and FalseW shows them again once the blocks have landed.
        FindObjectOfType<JC_ChuPingControl>().falseChuping();
        
        print("执行转换了"+this.gameObject.name);
        RedPos = RedBox.gameObject.transform.position.x;
        LanPos = LanBox.gameObject.transform.position.x;
        // Triggers and removed rigidbodies let the tweens move the blocks without physics pushing
        // back until the landing callbacks turn collision back on.
        RedBox.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        LanBox.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        LanBox.gameObject.transform.DOLocalMoveY(5, 1);
        // Blocks input for the whole swap. FalseW clears it 0.9 s after landing.
        isW = true;
        Destroy(LanBox.gameObject.GetComponent<Rigidbody2D>());
        Destroy(RedBox.gameObject.GetComponent<Rigidbody2D>());
        // Both blocks rise 5 local units over 1 s, and only the red tween's completion starts the
        // horizontal phase.
        RedBox.gameObject.transform.DOLocalMoveY(5, 1).OnComplete(() =>
        {
            Debug.Log("转换——上升");
            if (!isred)
            {
                FindObjectOfType<LightMove>().MoveAnim();
                this.gameObject.transform.DOLocalMoveX(RedBox.gameObject.transform.position.x, 2.5f).OnComplete(() =>
                {
                    this.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
                    this.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                    Invoke("FalseW", 0.9f);
                });
            }
            else
            {

                // Red moves to blue's recorded x and blue to red's, each over 2.5 s, so the two
                // trade places. For example, red at -7 and blue at 7 swap to 7 and -7.
                RedBox.gameObject.transform.DOLocalMoveX(LanPos, 2.5f).OnComplete(() =>
                {
                    if (!this.gameObject.GetComponent<Rigidbody2D>())
                    {
                        RedBox.gameObject.AddComponent<Rigidbody2D>();
                    }
                    RedBox.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
                    RedBox.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                    Invoke("FalseW", 0.9f);
                });

                LanBox.gameObject.transform.DOLocalMoveX(RedPos, 2.5f).OnComplete(() =>
                {
                    Debug.Log("为啥不执行这个呢");
                    if (!LanBox.gameObject.GetComponent<Rigidbody2D>())
                    {
                        LanBox.gameObject.AddComponent<Rigidbody2D>();
                    }
                    LanBox.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
                    LanBox.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                    // Both landing callbacks schedule FalseW, so it runs twice and the second call
                    // repeats the same resets.
                    Invoke("FalseW", 0.9f);
                });



            }

        });
    }
    void FalseW()
    {
        Debug.Log("这个执行了啊");
        // When diN is true the buttons stay hidden, but isW is cleared either way.
        if (JC_ControlTextTwoStatge.diN==false)
        {
            FindObjectOfType<JC_ChuPingControl>().TrueChuping();
        }

        isW = false;
    }

    /// <summary>
    /// Restarts the current stage in place: the blocks go back where the stage placed them, the
    /// death latches clear and the buttons come back.
    /// </summary>
    public void Over()
    {
        // Second stage puts the blocks at ±5.75, 1.75 and the first at ±7, 2.69, with red on the
        // negative side.
        RedBox.localPosition = JC_ControlTextTwoStatge.TowStart ? new Vector3(-5.75f, 1.75f, 0) : new Vector3(-7, 2.69f, 0);
        LanBox.localPosition = JC_ControlTextTwoStatge.TowStart ? new Vector3(5.75f, 1.75f, 0) : new Vector3(7, 2.69f, 0);
        isPass = false;
        suo2 = false;
        FindObjectOfType<JC_ChuPingControl>().TrueChuping();
    }

    void Update()
    {
        LanBoxPosx = LanBox.transform.position.x;
        // Red passing x = -6 in the first stage shows the second text, and guochang1 stops it from
        // repeating.
        if (RedBox.position.x < -6&&!guochang1&&JC_ControlTextTwoStatge.TowStart==false)
        {
            Debug.Log("触发下一个机关，但永远不会再次触发这个程序");
            FindObjectOfType<JC_TextControl>().showText2();
            guochang1 = true;
        }


        if (guochang3)
        {
            Debug.Log("过场3等于真了没啊");
            if (LanBox.transform.position.x <2&&guochang3_1==false)
            {
                Debug.Log("第四部分教学"); 
                FindObjectOfType<JC_TextControl>().showText3();
                guochang3_1 = true;
                guochang3 = false;
            }
        }

        XSisW = isW;
        XSsuo2 = suo2;
        XSisPass = isPass;
        // Probes 0.02 units outward from points 0.1 either side of centre and slightly below it.
        // qian looks right and hou looks left, so at x = 3 the front ray spans 3.1 to 3.12.
        qian = Raycast(new Vector2(0.1f, -0.02f), Vector2.right, 0.02f, layer);
        hou = Raycast(new Vector2(-0.1f, -0.02f), Vector2.left, 0.02f, layer);

        // Death check. suo2 and isPass keep it from refiring every frame until Over clears them a
        // second later.
        if (this.gameObject.transform.position.y < -1 && !suo2 && !isPass)
        {
            FindObjectOfType<JC_ChuPingControl>().falseChuping();
            Debug.Log("死亡触发 -over");
            Invoke("Over", 1f);
            // Freezes rotation and snaps back upright so the blocks sit level when Over
            // repositions them.
            RedBox.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            LanBox.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            isPass = true;
          
     
            OnButtonPressed.isPass = true; 
            RedBox.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.01f);
            LanBox.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.01f);
            suo2 = true;

        }


        // Each frame this instance points its own colour's field at itself.
        if (isred)
        {
            RedBox = this.gameObject.transform;
        }
        else { LanBox = this.gameObject.transform; }
        // Input stops here during a swap, pass or death, but the death check above still runs.
        if (isPass == true || isW == true)
        {
            return;
        }
        if (isred==true&&Input.GetKeyDown(KeyCode.W))
        {

          
           Zhuanhuan();
            
         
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
            // A moves the block left at 1 unit per second unless the back ray hits, and D moves it
            // right unless the front ray hits.
            if (Input.GetKey(KeyCode.A)&&!hou)
            {
                this.gameObject.transform.position += new Vector3(-1f, 0f, 0f) * Time.deltaTime;
            }
            if (Input.GetKey(KeyCode.D)&&!qian)
            {
                this.gameObject.transform.position += new Vector3(1f, 0f, 0f) * Time.deltaTime;
            }
        }
        else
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
            // Blue controls are mirrored: A moves the block right unless the front ray hits, and D
            // moves it left unless the back ray hits.
            if (Input.GetKey(KeyCode.A)&&!qian)
            {
                this.gameObject.transform.position += new Vector3(1f, 0f, 0f) * Time.deltaTime;
            }
            if (Input.GetKey(KeyCode.D)&&!hou)
            {
                this.gameObject.transform.position += new Vector3(-1f, 0f, 0f) * Time.deltaTime;
            }
        }

    }

    void Showjieshu()
    {
        FindObjectOfType<JC_ControlTextTwoStatge>().ShowEnd();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Collisions are ignored while TenBox's animation runs.
        if (TenBox.isTenAnim)
        {
            return;
        }
        // First contact with a Box ends the stage. After the last stage Showjieshu runs a second
        // later, in the first stage the fourth text appears, and otherwise only the flags change.
        if (collision.gameObject.tag == "Box" && isPass == false && suo == false)
        {
            Debug.Log("这里为啥执行不到");

            if (JC_ControlTextTwoStatge.isEnd)
            {
                Invoke("Showjieshu", 1);

                Debug.Log("最后一次碰撞");
            }
            else if (JC_ControlTextTwoStatge.TowStart==false)
            {
                FindObjectOfType<JC_TextControl>().ShowText4();
                
            }

                // Latches both pass flags so this object and OnButtonPressed stop taking input
                // until PassAnimEnd.
                isPass = true;
                OnButtonPressed.isPass = true;

            print("通关");
            Speen.Nowmove = false;

        }
    }


    /// <summary>
    /// Releases the pass latch unless TenBox's animation is still running.
    /// </summary>
    public void PassAnimEnd()
    {
        if (TenBox.isTenAnim==false)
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
