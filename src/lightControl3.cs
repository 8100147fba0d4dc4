/*
 * startIE switches off each object in light in order, waiting time seconds after each one. It then
 * hides end1 and end2 1.8 seconds later and loads build-index scene 2 after another 3 seconds.
 * EndDaoXia starts this sequence once its camera zoom finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class lightControl3 : MonoBehaviour
{

    public GameObject[] light;
    public GameObject end1;
    public GameObject end2;
    //间隔
    public float time;

    void Start()
    {
    }

    public void startIE()
    {
        StartCoroutine(off());
    }

    //光的协程
    IEnumerator off()
    {
        for (int i = 0; i < light.Length; i++)
        {
            light[i].SetActive(false);
            yield return new WaitForSeconds(time);
        }

        Invoke("end", 1.8f);
    }

    void end()
    {
        end1.SetActive(false);
        end2.SetActive(false);
        Invoke("goback", 3f);
    }


    void goback()
    {
        SceneManager.LoadScene(2);
    }



    void Update()
    {
        
    }



}
