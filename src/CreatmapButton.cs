/*
 * Handles a press-and-hold arrow button. Pointer down and up set or clear the static nowleft or
 * nowright flag on GameMangerNo2, chosen by this object's name, so that movement code can poll it.
 * While the button is held, Update keeps updating the time of the last press.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class CreatmapButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{


    private bool isDown = false;//引入变量判断是否被按下
    private float delay = 0.001f;//引入长按持续触发的延迟时间（持续触发的时间间隔）
    private float lastIsDownTime;//定义一个变量来记录上一次被按下的时间

    // Update is called once per frame
    void Update()
    {
        if (isDown && (Time.time - lastIsDownTime) > delay)
        {
            float _duration = Time.time - lastIsDownTime;
            //按下持续时间为duration
            lastIsDownTime = Time.time;


        }

    }
    public void OnPointerDown(PointerEventData eventData)
    {
        isDown = true;//按钮被按下
        // Any object whose name is not exactly "lefe" acts as the right button.
        if (gameObject.name == "lefe")
        {
            GameMangerNo2.nowleft = true;
        }
        else
        {
            GameMangerNo2.nowright = true;
        }



        lastIsDownTime = Time.time;//记录按下的时间
    }
    public void OnPointerUp(PointerEventData eventData)
    {

        //按钮抬起
        isDown = false;
        if (gameObject.name == "lefe")
        {

            GameMangerNo2.nowleft = false;
        }
        else
        {
            GameMangerNo2.nowright = false;

        }

    }
    /// <summary>
    /// Only isDown is reset here; the GameMangerNo2 flag changes only on pointer up.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        //当鼠标离开(注：要在panel上挂载image组件，并且不勾选射线检测)
        isDown = false;//按钮抬起


    }







    private void ScreenPointToWorldPoint()
    {

    }
}
