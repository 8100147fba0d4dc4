/*
 * Runs the ending of level 9 for objects A, B, Sanjiao and Light. Each frame on that level, while
 * movement is allowed, the camera zoom follows the horizontal gap between A and B. Sanjiao shakes
 * while NowDoSanjiao and nowzhendong are both true, and A and B shake once NowAB is set.
 * SanjiaoPosui grows Sanjiao and then starts CaculateResult, which stops the Sanjiao shake, throws
 * the three bodies upward and sets NowHuifu. Update needs NowHuifu before it can start the closing
 * fade. HuiFu is a second closing path that can also load scene 5 from the saved value.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NowEnd : MonoBehaviour

{
    public GameObject Shexaing;
    public GameObject Sanjiao;
    public GameObject A;
    public GameObject B;
    public GameMangerNo2 gamemager;
    public ViewContorl viewContorl;

    public bool NowDoSanjiao;
    public GameObject Light;

    public bool NowAB;

    public bool NowHuifu;
    public Text end;
    public GameObject Levelall;
    public GameObject LevelNow;
    public ViewContorl viewCont;
    public Color colo1;
    public Color colo2;
    public Save save;
    
    private void Update()
    {
        if(gamemager.NowLevle == 9)
        {
            if(viewContorl.CandoMove == true)
            {
                // Positive when A is to the right of B; this gap drives both the zoom and the 4.8
                // trigger below.
                var gap = A.transform.position.x - B.transform.position.x;
                // A new one-second tween toward the target size starts each frame. For example, a
                // gap of 2 gives 1.1 and a gap of 4.8 gives 1.1 + 2.8/10 = 1.38.
                Camera.main.DOOrthoSize(1.1f + (gap - 2) /10,1f);
                NowDoSanjiao = true;
                if(NowHuifu == true)
                {
                    if(gap >=4.8f)
                    {
                        // Disarmed here so the ending runs once, not on every frame past 4.8.
                        NowHuifu = false;
                        // The text fades in over 2 s. On completion it fades out over 3 s while A
                        // and B lose gravity, glide to x = 1 and x = -1, and Sanjiao shrinks to
                        // 0.4.
                        end.DOFade(1, 2).OnComplete(()=>{
                            end.DOFade(0,3);
                                if(A.GetComponent<Rigidbody2D>()!=null)
                                {
                                    A.GetComponent<Rigidbody2D>().gravityScale = 0;
                                }
                                if(B.GetComponent<Rigidbody2D>()!=null)
                                {
                                    B.GetComponent<Rigidbody2D>().gravityScale = 0;
                                }
                                A.transform.DOMove(new Vector3(1,0,0),1f);
                                B.transform.DOMove(new Vector3(-1,0,0),1f);
                                Sanjiao.transform.DOScale(new Vector3(0.4f,0.4f,0.4f),0.5f);
                                viewCont.Doend();
                         });                        
                    }
                }                
            }
        }


        if(NowDoSanjiao == true)
        {
            if(nowzhendong == true)
            {
                // A very short shake starts each frame, so the motion lasts only while both flags
                // stay true. nowzhendong is cleared by CaculateResult.
                Sanjiao.transform.DOShakePosition(0.01665f , 1f,10,90,false,true);
            }
        }

        if(NowAB == true)
        {
            // Both objects get a fresh shake every frame from the moment ABDOMove finishes.
            A.transform.DOShakePosition(0.008f , 1f,10,90,false,true);
            B.transform.DOShakePosition(0.008f , 1f,10,90,false,true);
        }
    }

    public void SanjiaoPosui()
    {
        // Sanjiao grows to 0.5 over 4 s, and only then does the result coroutine start.
        Sanjiao.gameObject.transform.DOScale(new Vector3(0.5f,0.5f,0.5f),4).OnComplete(()=>{
            StartCoroutine(CaculateResult());
            
        });
        
        // Runs in parallel with the Sanjiao tween, so Light reaches zero at the same 4 s mark.
        Light.transform.DOScale(new Vector3(0,0,0),4);

    }

    public void ABDOMove()
    {
            // A and B must already have a Rigidbody2D here, because there is no null check.
            A.GetComponent<Rigidbody2D>().gravityScale = 0;
            B.GetComponent<Rigidbody2D>().gravityScale = 0;
            A.transform.DOMove(new Vector3(1,0,0),2);
            // Both moves take 2 s, so the completion of B's tween marks the point where both have
            // arrived.
            B.transform.DOMove(new Vector3(-1,0,0),2).OnComplete(()=>{
                NowAB = true;
                
            });
    }
    public bool nowzhendong = true;

    IEnumerator CaculateResult()
    { 
        yield return new WaitForSeconds(0.9f);
        nowzhendong = false;
        
        // An existing body also gets the colo2 fade; a newly added body gets gravity only.
        if(Sanjiao.GetComponent<Rigidbody2D>()!= null)
        {
            Sanjiao.GetComponent<Rigidbody2D>().gravityScale = 1;
            Sanjiao.GetComponent<SpriteRenderer>().DOColor(colo2,1);
        }
        else
        {
            Sanjiao.AddComponent<Rigidbody2D>().gravityScale = 1;
        }
        Sanjiao.GetComponent<Rigidbody2D>().AddForce(new Vector2(0,1),ForceMode2D.Impulse);
        A.GetComponent<Rigidbody2D>().gravityScale = 1;
        B.GetComponent<Rigidbody2D>().gravityScale = 1;
        A.GetComponent<Rigidbody2D>().AddForce(new Vector2(0,1),ForceMode2D.Impulse);
        B.GetComponent<Rigidbody2D>().AddForce(new Vector2(0,1),ForceMode2D.Impulse);
        // Gives control back and arms NowHuifu, so Update can end the level once the gap reaches
        // 4.8.
        viewContorl.CandoMove = true;
        NowHuifu = true;


    }

    public void HuiFu()
    {
        
        Light.transform.DOScale(new Vector3(0.2f,0.2f,0.2f),4);
        // Sanjiao must have a Rigidbody2D by now, for example one added by CaculateResult.
        Sanjiao.GetComponent<Rigidbody2D>().gravityScale = 0;
        Sanjiao.GetComponent<SpriteRenderer>().DOColor(colo1,1);
        
        Sanjiao.transform.DOMoveY(1,1).OnComplete(()=>{
            
            end.DOFade(1, 2).OnComplete(()=>{
                end.DOFade(0,3);
                    if(A.GetComponent<Rigidbody2D>()!=null)
                    {
                        A.GetComponent<Rigidbody2D>().gravityScale = 0;
                    }
                    if(B.GetComponent<Rigidbody2D>()!=null)
                    {
                        B.GetComponent<Rigidbody2D>().gravityScale = 0;
                    }
                    A.transform.DOMove(new Vector3(1,0,0),1f);
                    B.transform.DOMove(new Vector3(-1,0,0),1f);
                        
                    Camera.main.DOOrthoSize(1.56f,1).OnComplete(()=>{
                        // The two tests together mean a saved value of 10 or more; the value is
                        // read up to twice.
                        if(save.ReadLoad1()==10 || save.ReadLoad1()>10)
                        {
                            SceneManager.LoadScene(5);
                        }
                    });
                    viewCont.Doend();
                    Sanjiao.transform.DOScale(new Vector3(0.4f,0.4f,0.4f),0.5f);
             });
             
        });

    }


}
