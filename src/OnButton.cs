/*
 * Handles one of two on-screen buttons, and the object's name picks the side: "lefe" is left and
 * any other name is right. Pointer down and up set and clear shared static flags for that side, so
 * each instance can tell when both buttons are held. While a button is held, Update first calls
 * ViewContorl.ChangeMod when both sides are down and a change is allowed. If ViewContorl.CandoMove
 * is true, it then slides Ared and Bbuld sideways. Each object's No2Contorl decides whether it may
 * move, and the level decides whether the two objects move together or mirrored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler

{
    public ViewContorl ViewContorl;
    public GameMangerNo2 gameManger;
    public GameObject Ared;
    public GameObject Bbuld;

    // 是否按下
    private bool isDown = false;
    // 间隔时间
    private float delay = 0.001f;
    // 最后一次发生IsDown时的时间 
    private float lastIsDownTime = 0;

    /// <summary>
    /// Turns on the extra check that uses the Buttondo flags alongside the GameMangerNo2 flags.
    /// </summary>
    public bool isjiaoc;
    /// <summary>
    /// Static, so it is shared by every button. While it is true, movement on levels other than 8
    /// and 9 is blocked.
    /// </summary>
    public static bool onlyjh;

    private void Update()
    {
        if (isDown)
        {
            // lastIsDownTime is reset below each time this passes, so the 0.008 test compares
            // against the previous frame. At 60 fps a frame lasts about 0.0167 s, which passes; at
            // 200 fps a frame lasts 0.005 s, which fails.
            if (Time.time - lastIsDownTime > delay)
            {
                if (Time.time - lastIsDownTime >= 0.008f)
                {
                    if (isjiaoc)
                    {
                        // Both flag pairs are set and cleared together in the pointer handlers. If
                        // isjiaoc is true and CandoChange is still true after the first call,
                        // ChangeMod can run twice in one frame.
                        if (Buttondo.doleft == true && Buttondo.doright == true )
                        {
                            if (ViewContorl.CandoChange == true)
                            {
                                ViewContorl.ChangeMod();
                            }
                        }
                    }
                    // Both instances read the same static flags, so each held button's Update can
                    // reach this call.
                    if (GameMangerNo2.nowleft == true && GameMangerNo2.nowright == true)
                    {
                        
                        if (this.ViewContorl.CandoChange == true)
                        {
                            this.ViewContorl.ChangeMod();
                            // Levels 4 and 8 get an extra hook after the mode change.
                            switch (this.gameManger.NowLevle)
                            {
                                case 4:
                                    ViewContorl.DoLevel4No();
                                    break;
                                case 8:
                                    ViewContorl.DoLevel8No();
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                lastIsDownTime = Time.time;

            
            // The timestamp has already been updated, so skipping movement here still keeps the
            // frame timing above correct.
            if(ViewContorl.CandoMove == false)
            {
                return;
            }

            // On level 8, when Level8NowStatic is true Bbuld moves opposite to Ared; otherwise
            // both move the same way. Each object's permission comes from the flag for the pressed
            // side, not from the direction that object actually moves.
            if(gameManger.NowLevle == 8)
            {
                if(this.name == "lefe")
                {
                   if(ViewContorl.Level8NowStatic == true)
                   {
                       if(Ared.GetComponent<No2Contorl>().nowcandoLeft == true)
                       {
                            // Speed is one unit per second, independent of frame rate; at 60 fps
                            // that is about 0.0167 units per frame.
                            Ared.transform.position += new Vector3(-1,0,0) * Time.deltaTime ;
                       }
                       if(Bbuld.GetComponent<No2Contorl>().nowcandoLeft == true)
                       {
                            Bbuld.transform.position += new Vector3(1,0,0) * Time.deltaTime ;
                       }

                   }
                   else
                   {
                       if(Ared.GetComponent<No2Contorl>().nowcandoLeft == true)
                       {
                            Ared.transform.position += new Vector3(-1,0,0) * Time.deltaTime ;
                       }
                       if(Bbuld.GetComponent<No2Contorl>().nowcandoLeft == true)
                       {
                            Bbuld.transform.position += new Vector3(-1,0,0) * Time.deltaTime ;
                       }
                   }
                }
                else
                {
                   if(ViewContorl.Level8NowStatic == true)
                   {
                       if(Ared.GetComponent<No2Contorl>().nowcandoRight == true)
                       {
                            Ared.transform.position += new Vector3(1,0,0) * Time.deltaTime ;
                       }
                       if(Bbuld.GetComponent<No2Contorl>().nowcandoRight == true)
                       {
                            Bbuld.transform.position += new Vector3(-1,0,0) * Time.deltaTime ;
                       }

                   }
                   else
                   {
                       if(Ared.GetComponent<No2Contorl>().nowcandoRight == true)
                       {
                            Ared.transform.position += new Vector3(1,0,0) * Time.deltaTime ;
                       }
                       if(Bbuld.GetComponent<No2Contorl>().nowcandoRight == true)
                       {
                            Bbuld.transform.position += new Vector3(1,0,0) * Time.deltaTime ;
                       }
                   }
                }
            }
            else if(gameManger.NowLevle == 9)
            {
                if(this.name == "lefe")
                {
                    if(Ared.GetComponent<No2Contorl>().nowcandoLeft == true)
                    {
                        Ared.transform.position += new Vector3(-1,0,0) * Time.deltaTime ;
                    }
                    if(Bbuld.GetComponent<No2Contorl>().nowcandoLeft == true)
                    {
                        Bbuld.transform.position += new Vector3(1,0,0) * Time.deltaTime ;
                    }
                }
                else
                {
                    if(Ared.GetComponent<No2Contorl>().nowcandoRight == true)
                    {
                        Ared.transform.position += new Vector3(1,0,0) * Time.deltaTime ;
                    }
                    if(Bbuld.GetComponent<No2Contorl>().nowcandoRight == true)
                    {
                        Bbuld.transform.position += new Vector3(-1,0,0) * Time.deltaTime ;
                    }
                }

            }
            else
            {
                // All other levels move both objects the same way, and only while onlyjh is false.
                if (this.name == "lefe")
                {
                    if (onlyjh == false)
                    {
                        if (Ared.GetComponent<No2Contorl>().nowcandoLeft == true)
                        {
                            Ared.transform.position += new Vector3(-1, 0, 0) * Time.deltaTime;
                        }
                        if (Bbuld.GetComponent<No2Contorl>().nowcandoLeft == true)
                        {
                            Bbuld.transform.position += new Vector3(-1, 0, 0) * Time.deltaTime;
                        }
                    }
                }
                else
                {
                    if (onlyjh == false)
                    {
                        if (Ared.GetComponent<No2Contorl>().nowcandoRight == true)
                        {
                            Ared.transform.position += new Vector3(1, 0, 0) * Time.deltaTime;
                        }
                        if (Bbuld.GetComponent<No2Contorl>().nowcandoRight == true)
                        {
                            Bbuld.transform.position += new Vector3(1, 0, 0) * Time.deltaTime;
                        }
                    }


                }
            }





            }
        }
        
    }
    




    public void OnPointerDown(PointerEventData eventData)
    {
        isDown = true;

        

        // Any name other than "lefe" is handled as the right button.
        if(this.name == "lefe")
        {
            Buttondo.doleft = true;
            GameMangerNo2.nowleft = true;
        }
        else
        {
           Buttondo.doright = true;
           GameMangerNo2.nowright = true;
        }

        // 获取按下时时间
        lastIsDownTime = Time.time;
    }


    public void OnPointerUp(PointerEventData eventData)
    {
        isDown = false;



         if(this.name == "lefe")
        {
            GameMangerNo2.nowleft = false;
            Buttondo.doleft = false;
        }
        else
        {
            GameMangerNo2.nowright = false;
            Buttondo.doright = false;
        }
    }

    /// <summary>
    /// Only the local hold ends here; the static side flags stay set until the pointer is released.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        isDown = false;
    }

}
