using UnityEngine;

/// <summary>
/// Chapter 2's level panel: plays the click sound and greys the level buttons above the saved
/// progress, as AudioManager.ChangeColor does for chapter 1.
/// </summary>
public class SetLevel : MonoBehaviour
{
    public AudioClip Dianji;
    public GameObject[] Levels;

    public void GoNowDianjiMusic()
    {
        AudioSource audioSource = GetComponent<AudioSource>();
        audioSource.clip = Dianji;
        audioSource.Play();
    }

    public void UpdataZhanView()
    {
        int still = FindObjectOfType<Save>().ReadLoad2();
        for (int i = 0; i < Levels.Length; i++)
        {
            if (i <= still)
            {
                Levels[i].GetComponent<SpriteRenderer>().color = new Color32(225, 255, 255, 255);
            }
            else
            {
                Levels[i].GetComponent<SpriteRenderer>().color = new Color32(96, 96, 96, 255);
            }
        }
    }
}
