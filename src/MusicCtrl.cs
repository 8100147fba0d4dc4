/*
 * Plays sounds through the first two AudioSource components on its object: the first plays effect
 * clips such as pass, choice, retry and fail sounds, and the second plays the three BGM tracks.
 * When isStop is set, each clip-playing method returns early. StopMusic and OnMusic disable and
 * re-enable both sources.
 */
using UnityEngine;

public class MusicCtrl : MonoBehaviour
{
    public bool isStop;
    public AudioSource[] audioSources;

    public AudioSource audioSource1;
    public AudioSource audioSource2;

    public AudioClip clip;
    public AudioClip clip2;
    public AudioClip clip3;
    public AudioClip clip4;
    public AudioClip clip5;
    public AudioClip clip6;
     public int nowint;

    public AudioClip BGM1;
    public AudioClip BGM2;
    public AudioClip BGM3;
    public bool  nowStop;
    void Start()
    {
        // Indexing [1] requires a second AudioSource on this object, or Start throws.
        audioSources = transform.GetComponents<AudioSource>();
        audioSource1 = audioSources[0];
        audioSource2 = audioSources[1];
    }
    public void StopMusic()
    {
        audioSource1.enabled = false;
        audioSource2.enabled = false;
        nowStop = true;
    }
    public void OnMusic()
    {
        audioSource1.enabled = true;
        audioSource2.enabled = true;
        nowStop = false;

    }

    public void PassM()
    {
        if (isStop)
        {
            return;
        }
        // Assigning a new clip and calling Play cuts off whatever effect the first source was
        // playing.
        audioSource1.clip = clip;
        audioSource1.Play();
    }

    public void PlayBGM()
    {
        // Cycle: the calls go from 1 (enable, BGM1) to 2 (BGM2) to 3 (BGM3, counter reset), then 0
        // stops both sources, and the next call starts over at BGM1.
        nowint++;
        switch (nowint)
        {
            case 0:
                StopMusic();
                break;
            case 1:
                nowStop = false;
                OnMusic();
                PlayBGM1();
                break;
            case 2:
                nowStop = false;
                PlayBGM2();
                break;
            case 3:
                nowStop = false;

                PlayBGM3();
                // Setting -1 makes the next increment land on case 0.
                nowint = -1;
                break;
        }
    }
    public void choosePass()
    {
        if (isStop)
        {
            return;
        }
        print("执行播放音乐了");
        audioSource1.clip = clip2;
        audioSource1.Play();

    }
    public void choosePassNO()
    {
        if (isStop)
        {
            return;
        }
        audioSource1.clip = clip3;
        audioSource1.Play();

    }
    public void ReTry()
    {
        if (isStop)
        {
            return;
        }
        audioSource1.clip = clip5;
        audioSource1.Play();

    }
    public void PlayBGM1()
    {
        if (isStop)
        {
            return;
        }
        audioSource2.clip = BGM1;
        audioSource2.Play();
    }
    public void PlayBGM2()
    {
        if (isStop)
        {
            return;
        }
        audioSource2.clip = BGM2;
        audioSource2.Play();
    }
    public void PlayBGM3()
    {
        if (isStop)
        {
            return;
        }
        audioSource2.clip = BGM3;
        audioSource2.Play();
    }
    public void No2fail()
    {
        if (isStop)
        {
            return;
        }
        audioSource1.clip = clip6;
        audioSource1.Play();
    }
    void Update()
    {
    }

}
