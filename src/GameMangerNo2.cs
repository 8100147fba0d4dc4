/*
 * Runs the per-frame rules for a two-object level. Keyboard A and D move Ared and Bbuld together,
 * Space switches mode through ViewContorl, and leaving the play box ends the run through
 * viewContorl.DoEnd(true). The current level number is derived each frame from the Map's height.
 * The tutorial texts are faded in and out by coroutines and DOTween calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;
using UnityEngine.UI;

public class GameMangerNo2 : MonoBehaviour
{
    public ViewContorl ViewContorl;
    /// <summary>
    /// Static flags set by the screen buttons; both true means both screen sides are held.
    /// </summary>
    public static bool nowleft;
    public static bool nowright;
    public ViewContorl viewContorl;
    public bool End;
    public GameObject Ared;
    public GameObject Bbuld;
    public bool nowcandoLeft;
    public bool nowcandoRight;
    public GameObject Map;
    public int NowLevle;
    public Text Jiaocheng;
    public Text Jiaocheng2;
    public Text Jiaocheng3;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.A))
        {
            // Keyboard movement skips the nowcandoLeft and nowcandoRight checks that the screen
            // buttons make, and moves at one unit per second.
            Ared.transform.position += new Vector3(-1, 0, 0) * Time.deltaTime;
            Bbuld.transform.position += new Vector3(-1, 0, 0) * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.D))
        {
            Ared.transform.position += new Vector3(1, 0, 0) * Time.deltaTime;
            Bbuld.transform.position += new Vector3(1, 0, 0) * Time.deltaTime;
        }
        // Space goes through ViewContorl while the bound checks below go through viewContorl; the
        // two fields are assigned separately.
        if (Input.GetKeyDown(KeyCode.Space) && ViewContorl.CandoChange)
        {
            ViewContorl.ChangeMod();
            ViewContorl.DoLevel4No();
            ViewContorl.DoLevel8No();
        }

        // Level 5 uses a higher floor of -1 instead of -1.5; leaving the box on any side ends the
        // run as a loss, once until DoEnd's return finishes.
        if (NowLevle == 5)
        {
            if (!viewContorl.NowEnd && (Ared.transform.position.x > 16.7f || Ared.transform.position.x <= -16 || Ared.transform.position.y  <= -1|| Ared.transform.position.y >= 1.74 ))
            {
                viewContorl.DoEnd(true);
            }
            if (!viewContorl.NowEnd && (Bbuld.transform.position.x > 16.7f || Bbuld.transform.position.x <= -16 || Bbuld.transform.position.y <= -1 || Bbuld.transform.position.y >= 1.74))
            {
                viewContorl.DoEnd(true);
            }
        }
        else
        {
            if (!viewContorl.NowEnd && (Ared.transform.position.x > 16.7f || Ared.transform.position.x <= -16 || Ared.transform.position.y <= -1.5 || Ared.transform.position.y >= 1.74))
            {
                viewContorl.DoEnd(true);
            }
            if (!viewContorl.NowEnd && (Bbuld.transform.position.x > 16.7f || Bbuld.transform.position.x <= -16 || Bbuld.transform.position.y <= -1.5 || Bbuld.transform.position.y >= 1.74))
            {
                viewContorl.DoEnd(true);
            }
        }
        // The cast truncates toward zero: a Map height of 10 gives 10/2.5+1 = 5, while 9.9 gives
        // 4.96 and so 4. This runs after the bound checks, so those checks use the level from the
        // previous frame.
        NowLevle = (int)(Map.transform.position.y/2.5f+1);
    }





    public void ShowJcText1()
    {
        // Starts the coroutine by name, so renaming waitTime breaks this call without a compile
        // error.
        StartCoroutine("waitTime", 2);
    }
    IEnumerator waitTime(float x)
    {
        yield return new WaitForSeconds(.5f);
        Jiaocheng.DOFade(1, 2);
    }
    public void EndJc1()
    {
        Jiaocheng.DOFade(0, 1f);
    }
    public void EndJc2()
    {
        // Clears the typed hint at once while Jiaocheng3 fades out over one second.
        Jiaocheng2.text = "";
        Jiaocheng3.DOFade(0, 1f);
    }

    public void ShowJcText2()
    {
        StartCoroutine("waitTime2", 2);
    }
    IEnumerator waitTime2(float x)
    {
        yield return new WaitForSeconds(.5f);

        // Typing runs for one second from here, so Jiaocheng3 starts fading in halfway through it.
        Jiaocheng2.DOText("尝试同时按住屏幕两边",1f);
        yield return new WaitForSeconds(.5f);
        Jiaocheng3.DOFade(1, 1f);
    }
}
