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



        // Starts a leg using the current dir, then checks every 0.1 s until that leg completes and
        // flips dir.
        while (true)
        {
            bool leg = dir;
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


            while (dir == leg)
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
