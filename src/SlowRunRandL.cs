using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
/// <summary>
/// Moves back and forth between local x 231.11 and 245.2, taking SpeedTime for each leg.
/// </summary>
public class SlowRunRandL : MonoBehaviour
{
    
    public bool dir;
    public float SpeedTime;
    public GameObject Left;
    public GameObject Right;

    // Start is called before the first frame update
    
    void Start()
    {
        StartCoroutine(AboutMove());
    }

    // Update is called once per frame
    void Update()
    {
         
    }
    void SlowRun()
    {
       
    }
    IEnumerator AboutMove()
    {



        // Starts a new tween every 0.1 s using the current dir. dir flips only when a leg
        // completes, so the same leg is restarted over and over and DOTween keeps stacking tweens
        // on the transform.
        while (true)
        {
            if (dir == true)
            {
                this.gameObject.transform.DOLocalMoveX(245.2f, SpeedTime).OnComplete(() => {
                    dir = false;
                });
            }
            else {
                this.gameObject.transform.DOLocalMoveX(231.11f, SpeedTime).OnComplete(() => {
                    dir = true;
                });
            } 


            yield return new WaitForSeconds(.1f);
        }


        

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Box")
        {
            
        }
    }
}
