/*
 * Holds audio clips and, through choosePassNO, plays clip3 on the attached AudioSource unless
 * isStop is set.
 */
using UnityEngine;

public class MusicCtrlNoTwo : MonoBehaviour
{
    public bool isStop;
    public AudioClip clip;
    public AudioClip clip2;
    public AudioClip clip3;
    public AudioClip clip4;
    public AudioClip clip5;
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    public void choosePassNO()
    {
        if (isStop)
        {
            return;
        }

        // Assigning the clip and then calling Play restarts playback from the beginning, even if
        // it was already playing.
        this.transform.GetComponent<AudioSource>().clip = clip3;
        this.transform.GetComponent<AudioSource>().Play();
    }
}
