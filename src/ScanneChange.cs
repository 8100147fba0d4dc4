/*
 * Switches scenes. Start caches SetLevel and keeps the Scanego object across scene loads.
 * ChangeScanne fades in an overlay, then sets cygfTest.rowint to 2 and loads scene 4. GoBackNo1
 * raises the camera, then sets rowint to 6 and loads scene 2.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScanneChange : MonoBehaviour

{
    public Image Guodu;
    public GameObject tongxin;
    public GameObject guochang;

    private SetLevel SetLevel;

    public void ChangeScanne()
    {
        SetLevel.GoNowDianjiMusic();
        Guodu.gameObject.SetActive(true);
        Guodu.DOFade(1,0.3f).OnComplete(()=>{
            FindObjectOfType<cygfTest>().rowint = 2;
            SceneManager.LoadScene(4);
        });
    }

    public void ChangeScanneNo1()
    {
        SceneManager.LoadScene(1);
    }
    
    private void Start()
    {
        SetLevel = FindObjectOfType<SetLevel>();
        tongxin = FindObjectOfType<Scanego>().gameObject;


        // The static flag survives scene loads, so only the first Start marks the object as kept,
        // although every Start still reassigns tongxin.
        if(isTongxinKept == false)
        {
            DontDestroyOnLoad(tongxin);
            isTongxinKept = true;
        }


    }

    public void GoBackNo1()
    {
        guochang.SetActive(false);
        Camera.main.transform.DOMoveY(6.2f,0.8f).OnComplete(()=>{
            FindObjectOfType<cygfTest>().rowint = 6;
            SceneManager.LoadScene(2);            
        });

    }

    static bool isTongxinKept = false;
    private void Update()
    {
        
    }
}
