/*
 * Turns a held on-screen button into movement. Pointer down and up set isDown and the matching
 * static side flag in GameMangerNo2, chosen by whether this object is named "lefe". Update then
 * moves Ared and Bbuld while the button stays held, each only if its own No2Contorl reports that
 * side as clear.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CreatOnbutton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public CreatViewContorl ViewContorl;
    public CreatMapManger gameManger;
    public GameObject Ared;
    public GameObject Bbuld;
    private bool isDown = false;
    private float lastIsDownTime;
    float delay = 0.001f;
    void Update()
    {
        if (isDown && Time.time - lastIsDownTime > delay)
        {
            // lastIsDownTime is reset every frame below, so this compares one frame's length. At
            // 60 fps that is about 0.0167 s, above 0.008, so ChangeMod runs every frame while both
            // sides are held and CandoChange is true.
            if (Time.time - lastIsDownTime >= 0.008f && GameMangerNo2.nowleft && GameMangerNo2.nowright && ViewContorl.CandoChange)
            {
                ViewContorl.ChangeMod();
            }
            lastIsDownTime = Time.time;
            if (!ViewContorl.CandoMove)
            {
                return;
            }
            if (this.name == "lefe")
            {
                if (Ared.GetComponent<No2Contorl>().nowcandoLeft)
                {
                    // Speed is one world unit per second, independent of frame rate.
                    Ared.transform.position += new Vector3(-1, 0, 0) * Time.deltaTime;
                }
                if (Bbuld.GetComponent<No2Contorl>().nowcandoLeft)
                {
                    Bbuld.transform.position += new Vector3(-1, 0, 0) * Time.deltaTime;
                }
            }
            else
            {
                if (Ared.GetComponent<No2Contorl>().nowcandoRight)
                {
                    Ared.transform.position += new Vector3(1, 0, 0) * Time.deltaTime;
                }
                if (Bbuld.GetComponent<No2Contorl>().nowcandoRight)
                {
                    Bbuld.transform.position += new Vector3(1, 0, 0) * Time.deltaTime;
                }
            }
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        isDown = true;
        if (this.name == "lefe")
        {
            GameMangerNo2.nowleft = true;
        }
        else
        {
            GameMangerNo2.nowright = true;
        }
        lastIsDownTime = Time.time;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isDown = false;
        if (this.name == "lefe")
        {
            GameMangerNo2.nowleft = false;
        }
        else
        {
            GameMangerNo2.nowright = false;
        }
    }
    /// <summary>
    /// Leaving the button only stops movement; the static side flag stays set until a pointer up
    /// arrives.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        isDown = false;
    }
}
