/*
 * Drives the play phase of a created map. On start a cover image fades out. Each frame, A and D
 * move both characters sideways at one unit per second where their No2Contorl allows it, Space
 * asks the view to change mode, and a character leaving the play box ends the round through DoEnd.
 * Godo fades the cover back in, then loads scene 2 or 3 depending on cygfTest.rowint.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class CreatMapManger : MonoBehaviour
{
    /// <summary>
    /// This field is read for movement and mode changes, while viewContorl below is used for the
    /// end check, so both must be assigned.
    /// </summary>
    public CreatViewContorl ViewContorl;
    public static bool nowleft;
    public static bool nowright;



    public CreatViewContorl viewContorl;
    public bool End = false;//失败？
    public GameObject Ared;
    public GameObject Bbuld;
    public bool nowcandoLeft= false;
    public bool nowcandoRight = false;

    public int NowLevle;//现在关卡id不给修改

    public Image backimage;

    private void Start()
    {
        backimage.DOFade(0, 0.5f).OnComplete(()=> {
            backimage.gameObject.SetActive(false);
        });
    }
    private void Update()
    {
        

        // Each character moves only if its own No2Contorl allows that direction, so one may stay
        // blocked while the other moves.
        if (Input.GetKey(KeyCode.A) && ViewContorl.CandoMove)//向左
        {
            if (Ared.GetComponent<No2Contorl>().nowcandoLeft)
                Ared.transform.position += new Vector3(-1, 0, 0) * Time.deltaTime;
            if (Bbuld.GetComponent<No2Contorl>().nowcandoLeft)
                Bbuld.transform.position += new Vector3(-1, 0, 0) * Time.deltaTime;

        }
        if (Input.GetKey(KeyCode.D) && ViewContorl.CandoMove)//向右
        {
            if (Ared.GetComponent<No2Contorl>().nowcandoRight)
                Ared.transform.position += new Vector3(1, 0, 0) * Time.deltaTime;
            if (Bbuld.GetComponent<No2Contorl>().nowcandoRight)
                Bbuld.transform.position += new Vector3(1, 0, 0) * Time.deltaTime;

        }

        if (Input.GetKeyDown(KeyCode.Space) && ViewContorl.CandoChange)
        {
            ViewContorl.ChangeMod();
        }
        // Leaving the box x in (-16, 16.7] and y in (-1.5, 1.74) with either character ends the
        // round, once until DoEnd's return finishes.
        if (!viewContorl.NowEnd && (Ared.transform.position.x > 16.7f || Ared.transform.position.x <= -16 || Ared.transform.position.y <= -1.5 || Ared.transform.position.y >= 1.74))
        {
            viewContorl.DoEnd(true);
        }

        if (!viewContorl.NowEnd && (Bbuld.transform.position.x > 16.7f || Bbuld.transform.position.x <= -16 || Bbuld.transform.position.y <= -1.5 || Bbuld.transform.position.y >= 1.74))
        {
            viewContorl.DoEnd(true);
        }
    }

    public void FindNowMapLvel()
    {
       
    }

    public void Godo()
    {
        backimage.gameObject.SetActive(true);
        backimage.DOFade(1, 0.5f).OnComplete(()=> {
           backimage.gameObject.SetActive(false);
            // rowint chooses the scene, and both paths then set it to 3.
            if (FindObjectOfType<cygfTest>().rowint == 1)
            {
                FindObjectOfType<cygfTest>().rowint = 3;//游戏中的小创造模式 1为按照列表顺序  3为list顺序
                SceneManager.LoadScene(2);
            }
            else
            {
                FindObjectOfType<cygfTest>().rowint = 3;//游戏中的小创造模式 1为按照列表顺序  3为list顺序
                SceneManager.LoadScene(3);
            }
           
        });
      
    }

}
