/*
 * Handles one of two on-screen buttons, told apart by object name "left" or "right". Pointer
 * events set isDown and the shared CtrlManager flags. While a button is held, Update moves Ared
 * and Bbuld in opposite directions unless input is blocked; with both buttons held, it first runs
 * the special action through Speen, SquareSkill and Contorl.Zhuanhuan.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OnButtonPressed : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public GameObject Ared;
    public GameObject Bbuld;
    public bool isDown;
    float delay = 0.001f;
    private float lastIsDownTime;
    private CtrlManager ctrlManager;
    public static bool isW;
    public static bool isPass;
    public static bool NoKillNumber;
    public bool XSisPass;
    public LayerMask layer;
    bool zuo;
    bool you;
    private void Awake()
    {
        // Resetting the static isPass here clears any block left over from a previous scene.
        isDown = false;
        isPass = false;
    }

    void Update()
    {
        XSisPass = isPass;
        if (isDown)
        {
            Debug.Log("能不能点击");
            // With delay at 0.001 s, any normal frame gap (about 0.017 s at 60 fps) passes, so
            // movement runs every frame while Speen.Nowmove holds.
            if (Time.time - lastIsDownTime > delay && Speen.Nowmove)
            {
                print("执行到NowMove了");
                lastIsDownTime = Time.time;
                // While isPass or isW is set, a press does nothing else except end the TenBox
                // animation once TenAnim.TenAnimEnd is set.
                if (isPass || isW)
                {
                    Debug.Log("触屏卡主2");

                    if (TenAnim.TenAnimEnd)
                    {
                        FindObjectOfType<TenBox>().TenAnimExit();

                    }
                    return;
                }

                // With both buttons held, Zhuanhuan runs only if both Speen states pass after
                // CheckFKHorStat and SeSkillNumber leaves NoKillNumber false; a failed check also
                // skips the movement below.
                if (CtrlManager.leftDown&&CtrlManager.rightDown)
                {
                    FindObjectOfType<Speen>().CheckFKHorStat();
                    Debug.Log("双按触发特殊互动");
                    if (!Speen.RedHorStat || !Speen.LanHorStat) 
                    {
                        Debug.Log("W剪这里被卡主");
                        return;
                    }
                    FindObjectOfType<SquareSkill>().SeSkillNumber();
                    if (NoKillNumber)
                    {
                        return;
                    }
                    Debug.Log(this.gameObject.name+"还在执行这个啊"+SquareSkill.number);
                    Ared.GetComponent<Contorl>().Zhuanhuan();

                }

                if (this.gameObject.name == "left")
                {
                    if (!Ared.GetComponent<Contorl>().RedhouBool)
                    {
                        // The left button moves Ared toward -x and Bbuld toward +x at one unit per
                        // second, each unless its Contorl blocking flag is set; the right button
                        // mirrors this.
                        Ared.transform.position += new Vector3(-1f, 0, 0) * Time.deltaTime;
                    }

                    if (!Bbuld.GetComponent<Contorl>().LanqianBool)
                    {
                        Bbuld.transform.position += new Vector3(1f, 0, 0) * Time.deltaTime;
                    }
                }
                if (this.gameObject.name == "right")
                {
                    if (!Ared.GetComponent<Contorl>().RedqianBool)
                    {
                        Ared.transform.position += new Vector3(1f, 0, 0) * Time.deltaTime;
                    }
                    if (!Bbuld.GetComponent<Contorl>().LanhouBool)
                    {
                        Bbuld.transform.position += new Vector3(-1f, 0, 0) * Time.deltaTime;

                    }

                }
            }

        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (this.gameObject.name == "left")
        {
            CtrlManager.leftDown = true;
        }

        if (this.gameObject.name == "right")
        {
            CtrlManager.rightDown = true;
        }
        isDown = true;
        lastIsDownTime = Time.time;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        isDown = false;

        if (this.gameObject.name == "left")
        {
            CtrlManager.leftDown = false;
        }

        if (this.gameObject.name == "right")
        {
            CtrlManager.rightDown = false;
        }
    }

    /// <summary>
    /// Leaving the button stops this instance's movement, but the shared CtrlManager flag is
    /// cleared only on pointer up.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        isDown = false;
    }
}
