/*
 * Polls static stage flags each frame to run the opening in order: the light animation, then the
 * block rising, then the third music and the block split. Setting end stops all of it.
 */
using UnityEngine;

public class FlowPathCtrl : MonoBehaviour
{
    public LightControl lightctrl;
    public Fangkuai fangkuai;
    public static bool twoMusic;
    public static bool LightMove1End;
    public static bool FkUpEnd;
    public OpenScenceAudioMerage openAudio;
    public bool suo1,end;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (end)
        {
            return;
        }
        if (twoMusic)
        {
            lightctrl.AnimDong();
            LightMove1End = true;
        }
        if (LightMove1End)
        {
            fangkuai.DongAnim();
        }
        // suo1 makes the music and MaxMinAnim start once, while the earlier flags stay set and
        // call their animations again each frame.
        if (FkUpEnd&&!suo1)
        {
            openAudio.PlayThreeMusic();
            fangkuai.MaxMinAnim();
            suo1 = true;
        }
    }
}
