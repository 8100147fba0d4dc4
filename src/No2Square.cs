/*
 * Makes the sprite blink for as long as the object lives: a coroutine started in Start fades it
 * out or in over 0.05 s, flips dir, then waits 2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class No2Square : MonoBehaviour
{
    public Sprite sprite;
    public Sprite yuan;
    public bool dir;
    public float SpeedTime;
   
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(AboutMove());
    }
    IEnumerator  AboutMove() {
        while (true) {
            // The value of dir on entry sets the starting phase: true fades out first, false fades
            // in first.
            if (dir==true)
            {
                this.gameObject.GetComponent<SpriteRenderer>().DOFade(0, 0.05f);
                dir = false;
            }
            else
            {
                dir = true;
                this.gameObject.GetComponent<SpriteRenderer>().DOFade(1f, 0.05f);
            }
            yield return new WaitForSeconds(2f);
        }
    


    }
    // Update is called once per frame
    void Update()
    {

    }
}
