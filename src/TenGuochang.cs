/*
 * Plays a one-time drop. When TenStart becomes true, Update latches suo and calls DropAnim.
 * DropAnim makes the collider solid, scales the object to 0.3 and shakes it. After 0.5 seconds it
 * stops the shake and adds a Rigidbody2D so physics takes over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class TenGuochang : MonoBehaviour
{
    public bool TenStart;
    public bool dir;
    public bool suo;
    public void DropAnim()
    {
        gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
        gameObject.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.2f);
        coroutine = StartCoroutine(Shock());
        Invoke("StopIE", 0.5f);
    }
    private Coroutine coroutine;
    public void StopIE()
    {
        StopCoroutine(coroutine);
        gameObject.AddComponent<Rigidbody2D>();
    }
    IEnumerator Shock()
    {
        while (true)
        {
            if (dir)
            {
                // The shake alternates 0.03 right and left every 0.03 seconds, so each pair of
                // steps returns to the starting x.
                gameObject.transform.DOLocalMoveX(gameObject.transform.localPosition.x + 0.03f, 0.01f);
                dir = false;
            }
            else
            {
                gameObject.transform.DOLocalMoveX(gameObject.transform.localPosition.x - 0.03f, 0.01f);
                dir = true;
            }
            yield return new WaitForSeconds(0.03f);
        }
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (TenStart && !suo)
        {
            suo = true;
            DropAnim();
        }
    }
}
