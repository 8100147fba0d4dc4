/*
 * Plays two scripted sequences that act on RedBox and LanBox. When a "Box"-tagged collider hits
 * this object, it freezes both blocks, draws them into itself, hides them and raises itself before
 * TenAnim shows its text. TenAnimExit brings the blocks back and, 1 s later, hides the object
 * found by name and advances through Next. ZhongAnim shakes the box with Shock, lets it fall, and
 * hands control back. isTenAnim is shared with Contorl, and suo keeps the collision sequence to
 * one run per instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class TenBox : MonoBehaviour
{
    public GameObject RedBox;
    public GameObject LanBox;
    public TenCtrl tenCtrl;

    /// <summary>
    /// Static; set here and by Speen, cleared by level and menu taps; Contorl checks it to skip its normal
    /// collision and unlock handling.
    /// </summary>
    public static bool isTenAnim;

    private Coroutine coroutine;
    public bool dir;

    public bool suo;
    public Save save;

    private void Awake()
    {
        // GameObject.Find returns null if no active object has that name, and GetComponent then
        // throws.
        tenCtrl = GameObject.Find("TenCtrl").GetComponent<TenCtrl>();

    }

    public void ZhongAnim()
    {
        // Set before anything else so Contorl ignores collisions for the whole sequence.
        isTenAnim = true;
        FindObjectOfType<UIChange>().PlayState();


        // Each step starts only in the previous tween's OnComplete, so the steps run strictly in
        // order.
        transform.DOLocalMoveY(0.456f, 1).OnComplete(() =>
        {
            //真实动画Start
            transform.DORotate(new Vector3(0, 0, 0), 0.1f).OnComplete(() =>
            {
                RedBox.GetComponent<BoxCollider2D>().isTrigger = false;
                LanBox.GetComponent<BoxCollider2D>().isTrigger = false;
                transform.gameObject.AddComponent<Rigidbody2D>();
                // The following 0.6 s rotate already targets 0 degrees and so only acts as a
                // timer; Shock jitters about 20 times (0.6 / 0.03) before it is stopped.
                coroutine = StartCoroutine(Shock());
                transform.DORotate(new Vector3(0, 0, 0), 0.6f).OnComplete(() =>
                {
                    StopCoroutine(coroutine);

                    gameObject.GetComponent<BoxCollider2D>().isTrigger = false;

                    // The box falls at one tenth of the blocks' gravity, so the blocks settle
                    // first.
                    gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
                    RedBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                    LanBox.GetComponent<Rigidbody2D>().gravityScale = 1;

                    RedBox.transform.DOLocalMoveX(-0.82f, 0.2f);
                    LanBox.transform.DOLocalMoveX(0.82f, 0.2f).OnComplete(() =>
                    {
                        Camera.main.DOShakePosition(1, new Vector3(0.05f, 0.05f, 0f), 10, 90, true);
                        // The camera shake and the 3 s fade to black start together. The zoom and
                        // the unlocking of control wait for the fade to finish.
                        gameObject.transform.GetComponent<SpriteRenderer>().DOColor(new Color32(0, 0, 0, 255), 3).OnComplete(() =>
                        {
                            Camera.main.DOOrthoSize(1.11f, 0.6f);
                            FindObjectOfType<UIChange>().PlayState();
                            Contorl.isPass = false;
                            OnButtonPressed.isPass = false;

                            Debug.Log("难道是你？？？");
                            //恢复镜头看
                            FindObjectOfType<MenuScene>().TrueScreen();

                            RedBox.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            LanBox.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                            RedBox.GetComponent<BoxCollider2D>().isTrigger = false;
                            LanBox.GetComponent<BoxCollider2D>().isTrigger = false;
                            // Clearing Contorl.suo lets a later block collision count as a pass
                            // again.
                            Contorl.suo = false;
                            Speen.Nowmove = true;
                            //动画要实现的特效
                            FindObjectOfType<TenAnim>().LightOff();
                        });
                    });
                    // Runs alongside the blocks spreading to x -0.82 and 0.82 rather than after
                    // it.
                    tenCtrl.tenAnim.LightAnim();
                });
            });
        });

    }

    // Start is called before the first frame update
    void Start()
    {


    }
    // Update is called once per frame
    void Update()
    {

    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Box")
        {
            // suo is never cleared in this class, so the sequence runs once per instance.
            if (!suo)
            {
                suo = true;
                Debug.Log("为啥没把移动锁住呢");
                Contorl.isPass = true;
                OnButtonPressed.isPass = true;

                // FreezeAll plus triggers stop the blocks from reacting while the tweens take
                // over; the box drops its own Rigidbody2D for the same reason.
                LanBox.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
                RedBox.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
                RedBox.GetComponent<BoxCollider2D>().isTrigger = true;
                LanBox.GetComponent<BoxCollider2D>().isTrigger = true;
                Destroy(gameObject.GetComponent<Rigidbody2D>());

                // Order: box to y 0 over 1 s, blocks to y 0 over 0.8 s, then to x 0 over 2 s, a
                // 45-degree turn, and deactivation. After that the box turns white over 1 s,
                // rotates 45 degrees, rises to 0.362, and TenAnim.TextAppear runs.
                transform.DOLocalMoveY(0, 1).OnComplete(() =>
                {
                    //真实开始
                    Destroy(RedBox.GetComponent<Rigidbody2D>());
                    Destroy(LanBox.GetComponent<Rigidbody2D>());

                    RedBox.transform.DOLocalMoveY(0, 0.8f);
                    LanBox.transform.DOLocalMoveY(0, 0.8f).OnComplete(() =>
                    {
                        RedBox.transform.DOLocalMoveX(0, 2);
                        LanBox.transform.DOLocalMoveX(0, 2).OnComplete(() =>
                        {
                            RedBox.transform.DORotate(new Vector3(0, 0, 45f), 0.2f);
                            LanBox.transform.DORotate(new Vector3(0, 0, 45f), 0.2f).OnComplete(() =>
                            {
                                RedBox.SetActive(false);
                                LanBox.SetActive(false);

                                Debug.Log("这里到底出什么问题了1");

                                transform.DORotate(new Vector3(0, 0, 0), 0.01f);
                                transform.gameObject.GetComponent<SpriteRenderer>().DOColor(new Color32(255, 255, 255, 255), 1).OnComplete(() =>
                                {
                                    //补丁开始
                                    transform.DORotate(new Vector3(0, 0, 45f), 0.01f).OnComplete(() =>
                                    {
                                        transform.DOLocalMoveY(0.362f, 1).OnComplete(() =>
                                        {
                                            FindObjectOfType<TenAnim>().TextAppear();
                                        });
                                    });
                                    //补丁动画
                                });
                            });
                        });
                    });

                });
                //真实结束
            }
        }
    }

    //动画附带的方法
    public void TenAnimExit()
    {
        //防止置顶按钮开启
        FindObjectOfType<MenuScene>().FalseScreen();

        Debug.Log("为啥没把移动锁住呢");
        Contorl.isPass = false;
        OnButtonPressed.isPass = false;

        Debug.Log("退出第十关的动画啊");
        FindObjectOfType<TenAnim>().LightOn();


        RedBox.transform.GetComponent<BoxCollider2D>().isTrigger = false;
        LanBox.transform.GetComponent<BoxCollider2D>().isTrigger = false;

        RedBox.SetActive(true);
        LanBox.SetActive(true);


        RedBox.AddComponent<Rigidbody2D>();
        LanBox.AddComponent<Rigidbody2D>();


        // The blocks reappear 0.6 apart, at x -0.3 and 0.3, upright.
        RedBox.transform.DOLocalMoveX(-0.3f, 0.1f);
        LanBox.transform.DOLocalMoveX(0.3f, 0.1f);

        RedBox.transform.DORotate(new Vector3(0, 0, 0), 0.1f);
        LanBox.transform.DORotate(new Vector3(0, 0, 0), 0.1f);

        transform.gameObject.transform.DOLocalMove(new Vector3(0.003f, 0.869f, 0), 0.2f);

        FindObjectOfType<MenuScene>().MenuCaidan();
        FindObjectOfType<TenAnim>().TextDisAppear();

        // Waits 1 s before hiding the named object and advancing.
        Invoke("falseTen", 1);
    }

    private void NextZhang()
    {
        FindObjectOfType<Next>().NextGo();

        // Loads build index 5 only when the second saved value is exactly 10.
        if (save.ReadLoad2() == 10)
        {
            SceneManager.LoadScene(5);
        }
    }

    private void falseTen()
    {
        // Find must run while the object is still active, because it cannot locate inactive
        // objects.
        GameObject.Find("第十关").SetActive(false);

        NextZhang();
    }

    public void ReTrunTen()
    {
        // Replays the text motion without setting the lock flags that TextAppear sets.
        FindObjectOfType<TenAnim>().Textreturn();
    }

    /// <summary>
    /// Jitters the box by 0.03 on the local x axis every 0.03 seconds until stopped.
    /// </summary>
    private IEnumerator Shock()
    {
        // The loop never exits by itself and ends only through StopCoroutine. Each 0.01 s tween
        // finishes before the next step, so x alternates around its start. Example: starting at 0
        // with dir true gives 0.03, 0, 0.03, and so on.
        while (true)
        {
            if (dir == true)
            {
                gameObject.transform.DOLocalMoveX(gameObject.transform.localPosition.x + 0.03f, 0.01f);
                dir = false;
            }
            else
            {
                gameObject.transform.DOLocalMoveX(gameObject.transform.localPosition.x - 0.03f, 0.01f);
                dir = true;
            }

            yield return new WaitForSeconds(0.03f);
        }

    }



}
