/*
 * Moves the two boxes from a pair of on-screen buttons named left and right. Pointer events set
 * isDown and CtrlManager.leftDown or rightDown, and Update moves the boxes each frame while a
 * button is held. Movement is mirrored: left shifts Ared toward negative x and Bbuld toward
 * positive x, and right does the reverse, with each side skipped when its JC_Control flag is set.
 * Nothing moves while Speen.Nowmove is false or while isPass or isW is true. Holding both buttons
 * calls JC_Control.Zhuanhuan on Ared from each held button every moving frame.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class JC_OnbuttonP :  MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{

    /// <summary>
    /// At 0.001 s, any frame longer than a millisecond passes the check in Update; at 60 fps a
    /// frame is about 0.0167 s, so movement runs every frame the button is held.
    /// </summary>
    float delay = 0.001f;
    //长按的时间，因为长按事件是通过Update不停的触发的
    public static bool NoKillNumber;
    //判断需要击活的格子是否等于0
    public GameObject Ared;
    public GameObject Bbuld;
    public bool isDown;
    /// <summary>
    /// Set on pointer down and refreshed on each passing frame; it is only compared against delay.
    /// </summary>
    private float lastIsDownTime;

    private CtrlManager ctrlManager;

    //为了防止那些射线和天花板判定等。因为我的按钮检测是用的update，可能会被射线和天花板干扰，这个造成影响，少让射线干扰，做了Iswm这个判断
    
    public static bool isW;

    public bool XSisW;
    //这个用来防止男主被阻挡，我这个按钮始终是触发的，为了让男主遇到阻挡不要继续走
    
    public static bool isPass;

    public bool XSisPass;

    public bool XSisDown;


    public LayerMask layer;

    public float moveSpeed;

    //这是大写的XS，方便我在设置界面调整方便点
    public bool chu_zuo ;
    public bool chu_you;

    public bool XSNowmove;

    bool zuo;

    bool you;

    void Awake()
    {
        // Both values are static, so each button resets them on load instead of keeping values
        // from an earlier scene.
        Speen.Nowmove = true;
        isDown = false;
        isPass = false;

    }

    private void Update()
    {
        XSNowmove = Speen.Nowmove;
        XSisW = isW;
        XSisDown = isDown;

        chu_zuo = CtrlManager.leftDown;
        chu_you = CtrlManager.rightDown;
        XSisPass = isPass;
        if (isDown)
        {
            Debug.Log("能不能点击");
            if (Time.time - lastIsDownTime > delay && Speen.Nowmove)
            {
                print("执行到NowMove了");


                lastIsDownTime = Time.time; //你长按的时候，这个值是在变化的,只有第一次触发的时候，这两个值是一样的



                // Blocked frames have already refreshed lastIsDownTime above, and they can end the
                // TenBox animation when TenAnim.TenAnimEnd is set.
                if (isPass || isW)
                {

                    Debug.Log("触屏卡主2");


                    if (TenAnim.TenAnimEnd)
                    {
                        FindObjectOfType<TenBox>().TenAnimExit();
                    }
                        //isPass人物各个方向判定受阻情况是实时更新的
                        //isW碰壁标志=真（在上方还触发按键的情况下）就不进行响应


                    return;
                }

                 if (CtrlManager.leftDown && CtrlManager.rightDown)
                {

                    Debug.Log(name + "还在执行这个啊"+SquareSkill.number);
                    Ared.GetComponent<JC_Control>().Zhuanhuan();

                }

                Debug.Log("点击按键的" + name);


                //就是反转了
                if (name == "left" )
                {
                        Debug.Log("左边单机???" + name);

                        if (!Ared.GetComponent<JC_Control>().RedhouBool)
                        {
                            // Speed is moveSpeed units per second scaled by Time.deltaTime;
                            // moveSpeed 3 at 60 fps moves 0.05 units per frame.
                            Ared.transform.position += new Vector3(-1 * moveSpeed, 0, 0) * Time.deltaTime;

                        }
                        if (!Bbuld.GetComponent<JC_Control>().LanqianBool)
                        {
                            Bbuld.transform.position += new Vector3(1 * moveSpeed, 0, 0) * Time.deltaTime;

                        }
                }



                if (name == "right" )
                {
                    Debug.Log("右边屏幕单机" + name);
                        if (!Ared.GetComponent<JC_Control>().RedqianBool)
                        {
                            Ared.transform.position += new Vector3(1 * moveSpeed, 0, 0) * Time.deltaTime;

                        }
                    if (!Bbuld.GetComponent<JC_Control>().LanhouBool)
                    {
                        Bbuld.transform.position += new Vector3(-1 * moveSpeed, 0, 0) * Time.deltaTime;
                    }
                }

            }
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (gameObject.name == "left")
        {
            CtrlManager.leftDown = true;
        }
        if (gameObject.name == "right")
        {
            CtrlManager.rightDown = true;
        }
        isDown = true;
        lastIsDownTime = Time.time;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isDown = false;
        if (gameObject.name == "left")
        {
            CtrlManager.leftDown = false;
        }
        if (gameObject.name == "right")
        {
            CtrlManager.rightDown = false;
        }
    }

    /// <summary>
    /// Leaving the button stops movement but leaves CtrlManager.leftDown or rightDown set until
    /// OnPointerUp.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        isDown = false;
    }


}
