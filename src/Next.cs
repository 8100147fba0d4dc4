/*
 * NextGo hides the YouMenu at once, slides the camera down 4 units over a second, then sets
 * cygfTest.rowint to 4 and loads scene build index 3.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Next : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void NextGo()
    {
        Camera.main.transform.DOMoveY(Camera.main.transform.position.y - 4, 1).OnComplete(() => 
        {
            FindObjectOfType<cygfTest>().rowint = 4;
            SceneManager.LoadScene(3);
        
        });
        FindObjectOfType<YouMenu>().YouDisApear();
    }
}
