/*
 * Runs a moving platform that carries a box. Start begins a loop that, every 5 seconds, tweens the
 * platform to the left or right marker in one second. A Box touching the platform sets the static
 * isPass flags of Contorl and OnButtonPressed, which block button input, and the box is then slid
 * over the platform and parented so it rides along. When the platform arrives at a marker, a
 * carried box is released and the collider becomes a trigger; the next arrival without a box makes
 * the collider solid again.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeftRightHeng : MonoBehaviour
{
    public int speed;
    public GameObject left;
    public GameObject right;
    public bool dir;

    public bool isDibu;
    public bool isYou;
    public bool isRed;
    public GameObject DownGai;
    public bool isColl;
    void Start()
    {
        Debug.Log("左边的位置：" + left.transform.position.x);
        StartCoroutine(LeftAndRight());
    }
    
    IEnumerator LeftAndRight()
    {
        while (true)
        {
            if (dir)
            {
                transform.DOMoveX(left.gameObject.transform.position.x, 1f).OnComplete(() =>
                {
                    dir = false;
                    // Example: a box lands and rides to the left marker, where it is unparented
                    // and input is unblocked; the platform stays passable until its next arrival 5
                    // seconds later.
                    if (isYou)
                    {
                        gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
                        GameObject.Find("BoxLan").transform.parent = null;
                        GameObject.Find("BoxRed").transform.parent = null;
                        isYou = false;
                        Contorl.isPass = false;
                        OnButtonPressed.isPass = false;


                    }
                    else
                    {
                        gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                    }
                });
            }
            else
            {
                transform.DOMoveX(right.gameObject.transform.position.x, 1f).OnComplete(() =>
                {
                    dir = true;
                    if (isYou)
                    {
                        gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
                        GameObject.Find("BoxLan").transform.parent = null;
                        GameObject.Find("BoxRed").transform.parent = null;
                        isYou = false;
                        Contorl.isPass = false;
                        OnButtonPressed.isPass = false;

                    }
                    else
                    {
                        gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                    }
                });
            }
            yield return new WaitForSeconds(5);
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Box")
        {
            Contorl.isPass = true;
            OnButtonPressed.isPass = true;
            // The colour is read from the collider's name; any other name leaves isRed at its
            // previous value.
            if (collision.collider.name=="BoxLan")
            {
                Debug.Log("Lan触屏");
                isRed = false;
            }
            if (collision.collider.name == "BoxRed")
            {
                Debug.Log("蓝色触屏");
                isRed = true;
            }
            isYou = true;
            // Moves the box's local x to the platform's world x over 0.3 s, then parents the
            // matching box so it follows the platform.
            collision.collider.gameObject.transform.DOLocalMoveX(gameObject.transform.position.x, 0.3f).OnComplete(()=> 
            {
                if (!isRed)
                {
                    GameObject.Find("BoxLan").transform.parent = this.gameObject.transform;
                }
                if (isRed)
                {
                    GameObject.Find("BoxRed").transform.parent = this.gameObject.transform;
                }
            });

        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        // Leaving clears isYou and Contorl.isPass, so the next arrival runs the solid-collider
        // branch instead of the release branch.
        isYou = false;
        Contorl.isPass = false;

    }
}
