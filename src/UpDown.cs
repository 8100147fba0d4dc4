/*
 * Moves this object between the heights of UpPos and DownPos. StartIE starts a loop that every 2
 * seconds tweens to the other height over 1 second. StopIE stops the loop and clears Stone.xiec.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UpDown : MonoBehaviour
{
    public GameObject UpPos;
    public GameObject DownPos;
    public bool isUD;
    private Coroutine coroutine;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void StartIE()
    {
        coroutine = StartCoroutine(UpDownMove());
    }

    public void StopIE()
    {
        Stone.xiec = false;
        StopCoroutine(coroutine);
    }

    public void huanyuan()
    {
        Stone.xiec = false;
        // Clears Stone.xiec and returns to a fixed local position; the loop keeps running unless
        // StopIE was called.
        gameObject.transform.DOLocalMove(new Vector3(309f, 0.04f, 0), 0.5f);
    }
    IEnumerator UpDownMove()
    {
        while (true)
        {
            if (isUD)
            {
                gameObject.transform.DOMoveY(UpPos.transform.position.y, 1f);
                isUD = false;
            }
            else
            {
                gameObject.transform.DOMoveY(DownPos.transform.position.y, 1f);
                isUD = true;
            }
            yield return new WaitForSeconds(2f);
        }
    }
}
