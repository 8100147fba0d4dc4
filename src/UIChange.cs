/*
 * Snaps this object to one of two fixed local positions, menu or play, using near-instant
 * 0.01-second tweens.
 */
using UnityEngine;
using DG.Tweening;


public class UIChange : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void MenuState()
    {
        gameObject.transform.DOLocalMove(new Vector3(-20.5f, 356, 0), 0.01f);
    }
    public void PlayState()
    {
        gameObject.transform.DOLocalMove(new Vector3(-0.0000209808f, 286, 0), 0.01f);
    }
}
