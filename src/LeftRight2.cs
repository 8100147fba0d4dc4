/*
 * Moves the object between the world x of the left and right markers once StartIE starts the loop.
 * StopIE halts the loop through the stored handle, so StartIE must run first. huanyuan tweens the
 * object back to a fixed local position.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeftRight2 : MonoBehaviour
{
    public bool dir;
    public GameObject left;
    public GameObject right;
    public Coroutine coroutine;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void StartIE()
    {
        coroutine = StartCoroutine(LeftAndRight());
    }
    public void StopIE()
    {
        StopCoroutine(coroutine);
    }
    public void huanyuan()
    {
        transform.DOLocalMove(new Vector3(295.72f, -8.2f, 0), 0.5f);
    }
    IEnumerator LeftAndRight()
    {
        while (true)
        {
            if (dir)
            {
                // dir flips only when the 1.5 s move completes; the 5 s wait lets each move finish
                // before the next one starts.
                transform.DOMoveX(left.gameObject.transform.position.x, 1.5f).OnComplete(()=>
                {
                    dir = false;
                });
            }
            else
            {
                transform.DOMoveX(right.gameObject.transform.position.x, 1.5f).OnComplete(() =>
                {
                    dir = true;
                });
            }
            yield return new WaitForSeconds(5);
        }
    }
}
