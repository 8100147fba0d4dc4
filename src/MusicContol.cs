/*
 * At Start, plays the BGM clip through the AudioSource that this object must carry.
 */
using UnityEngine;

public class MusicContol : MonoBehaviour
{
    //接收一个游戏BGM
    public AudioClip BGM;

    void Start()
    {
        //开启自动播放
        transform.GetComponent<AudioSource>().clip = BGM;
        transform.GetComponent<AudioSource>().Play();
    }

    void Update()
    {
        
    }
}
