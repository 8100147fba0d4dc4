/*
 * Animates a block that rises, shakes, vanishes and splits into the pieces Fen1 and Fen2, which
 * stay weightless until the split. DongAnim raises the block and then sets FlowPathCtrl.FkUpEnd,
 * which FlowPathCtrl uses to start MaxMinAnim. ReAppear restores the block and needs the shake
 * coroutine handle that MaxMinAnim stored, so it must come after it.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fangkuai : MonoBehaviour
{
    public GameObject Fen1;
    public GameObject Fen2;
    Coroutine coroutine;
    public bool dir;
    public AudioClip clip;

    void Start()
    {
        Fen1.GetComponent<Rigidbody2D>().gravityScale = 0;
        Fen2.GetComponent<Rigidbody2D>().gravityScale = 0;
    }
    public void DongAnim()
    {
        gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
        transform.DOLocalMoveY(0.141f, 2).OnComplete(()=> 
        {
            FlowPathCtrl.FkUpEnd = true;

        });
    }
    public void MaxMinAnim()
    {
        // The chain grows the block to 0.28 in 0.5 s, starts the shaking, rotates it upright over
        // 2 s, shrinks it to nothing in 0.1 s, then grows both pieces to 0.18 in 0.3 s.
        transform.DOScale(new Vector3(0.28f, 0.28f, 0), 0.5f).OnComplete(()=> 
        {
            coroutine = StartCoroutine(Shock());
            transform.DORotate(new Vector3(0, 0, 0), 2).OnComplete(()=> 
            {
                transform.DOScale(new Vector3(0, 0, 0), 0.1f).OnComplete(()=>
                {
                    Fen1.transform.DOScale(new Vector3(0.18f, 0.18f, 0), 0.3f);
                    Fen2.transform.DOScale(new Vector3(0.18f, 0.18f, 0), 0.3f).OnComplete(()=>
                    {
                        // The pieces get gravity only once they reach full size; the shake
                        // coroutine keeps running until ReAppear stops it.
                        Fen1.GetComponent<Rigidbody2D>().gravityScale = 1;
                        Fen2.GetComponent<Rigidbody2D>().gravityScale = 1;
                        FindObjectOfType<LightControl>().LightExit();
                    });
                });
            });
        });

    }
    public void ReAppear()
    {
        StopCoroutine(coroutine);
        transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.4f).OnComplete(()=> 
        {
            transform.DORotate(new Vector3(0, 0, 45), 0.1f).OnComplete(()=> 
            {
                FindObjectOfType<TextCtrl>().Appear();
            });
        });
    }

    IEnumerator Shock()
    {
        // Every 0.03 s the target alternates 0.03 to either side of the current x with a 0.01 s
        // tween, which makes the block jitter.
        while (true)
        {
            if (dir)
            {
                transform.DOLocalMoveX(transform.gameObject.transform.position.x+0.03f, 0.01f);
                dir = false;
            }
            else
            {
                transform.DOLocalMoveX(transform.gameObject.transform.position.x - 0.03f, 0.01f);
                dir = true;
            }
            yield return new WaitForSeconds(0.03f);
        }
    }

    public void Division()
    {
    }
    void Update()
    {
    }
}
