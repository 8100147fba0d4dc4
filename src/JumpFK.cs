/*
 * Acts as a bounce pad: when a Box collides, BoxRed and BoxLan, both found by name at Start, each
 * get an upward force of Fore.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JumpFK : MonoBehaviour
{
    public GameObject RedBox;
    public GameObject LanBox;
    public GameObject[] Ge;
    public float Fore;

    Coroutine coroutine;
    public int i;

    void Start()
    {
        RedBox = GameObject.Find("BoxRed");
        LanBox = GameObject.Find("BoxLan");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void StopIE()
    {
        StopCoroutine(coroutine);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Box")
        {
            Debug.Log("开始弹跳");
            // Both boxes are pushed even if only one of them landed, so they rise together.
            RedBox.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, Fore));
            LanBox.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, Fore));
        }
    }
    /// <summary>
    /// Colours one Ge cell green per second; when the index reaches 4, it greys the first three
    /// cells and restarts at 0, so Ge needs at least four entries.
    /// </summary>
    IEnumerator chongneng()
    {
       i = 0;
        while (true)
        {
            Ge[i].GetComponent<SpriteRenderer>().color = new Color32(161, 217, 106, 255) ;
            i++;

            if (i == 4)
            {
                for (int c = 0; c < 3; c++)
                {
                    Ge[c].GetComponent<SpriteRenderer>().color = new Color32(128, 128, 128, 255);
                }
                i = 0;
            }
            yield return new WaitForSeconds(1);
        }
    }
}
