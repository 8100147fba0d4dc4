using UnityEngine;


/// <summary>
/// Holds a clip for the game-over sound; OverSound is empty.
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
    }
}
