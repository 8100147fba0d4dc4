/*
 * When a Box hits this object, it shows objects chosen by flags: one shows D2C1 and D2C2, two
 * shows D3C1, and three does nothing. Huanyuan hides all three again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class firstCeng : MonoBehaviour
{
    public GameObject D2C1;
    public GameObject D2C2;
    public GameObject D3C1;
    public bool one;
    public bool two;
    public bool three;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    { 
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag=="Box")
        {
            Debug.Log("碰撞");
            // The flags are checked one by one, so setting both one and two shows all three
            // objects.
            if (one)
            {
                D2C1.SetActive(true);
                D2C2.SetActive(true);
            }
            if (two)
            {
                D3C1.SetActive(true);
            }
            if (three)
            {

            }
        }
    }

    public void Huanyuan()
    {
        D2C1.SetActive(false);
        D2C2.SetActive(false);
        D3C1.SetActive(false);
        D3C1.SetActive(false);
    }
}
