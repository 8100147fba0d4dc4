/*
 * Keeps one AudioSource playing by polling each frame. While the static TwoMuicEnd is false,
 * twoMusic is restarted whenever playback stops. Once it is true, the next stop switches to
 * ThreeMusic.
 */
using UnityEngine;

public class OpenScenceAudioMerage : MonoBehaviour
{
    public AudioClip twoMusic;
    public AudioClip ThreeMusic;
    public FlowPathCtrl flowpath;
    public static bool TwoMuicEnd = false;
   
    // Start is called before the first frame update
    void Start()
    {
      
    }
    public void PlayThreeMusic() {
        // The clip that is playing is not cut off; ThreeMusic starts only when isPlaying turns
        // false. Being static, the flag stays set across instances.
        TwoMuicEnd = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (TwoMuicEnd != true) {

            if (!this.gameObject.GetComponent<AudioSource>().isPlaying) {
                this.gameObject.GetComponent<AudioSource>().clip = twoMusic;
                this.gameObject.GetComponent<AudioSource>().Play();
                FlowPathCtrl.twoMusic = true;
            }
           
        }
        else {
            if (!this.gameObject.GetComponent<AudioSource>().isPlaying)
            {
                this.gameObject.GetComponent<AudioSource>().clip = ThreeMusic;
                this.gameObject.GetComponent<AudioSource>().Play();
                Debug.Log("为啥不切换音乐嘞");
            }
        }
    }
 
}
