using UnityEngine;


/// <summary>
/// Plays the game-over clip on this object's AudioSource.
/// </summary>
public class TatolAudioCtrl : MonoBehaviour
{
    public AudioClip Overclip;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OverSound()
    {
        AudioSource audioSource = GetComponent<AudioSource>();
        audioSource.clip = Overclip;
        audioSource.Play();
    }
}
