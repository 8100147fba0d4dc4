/*
 * Keeps one cygfTest object and one BGM object alive across scene loads by using static flags.
 * GotoCygf fades in the cygf image, resets the cygfTest row to 1 and then loads build-index scene
 * 4.
 */
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class InCyGF : MonoBehaviour
{

    public GameObject cygftexte;
    public GameObject cygf;
    public GameObject BGM;
    static bool isCygfTestKept;
    static bool isBgmKept;

    public void GotoCygf()
    {
        cygf.SetActive(true);
        cygf.GetComponent<UnityEngine.UI.Image>().DOFade(1, 0.3f).OnComplete(() =>
        {

            cygftexte.GetComponent<cygfTest>().rowint = 1;
            cygf.SetActive(false);

            SceneManager.LoadScene(4);
        });
        FindObjectOfType<YouMenu>().YouDisApear();
    }


    void Start()
    {
        //单例音乐SkyCirlce
        cygftexte = FindObjectOfType<cygfTest>().gameObject;
        if (!isCygfTestKept)
        {
            DontDestroyOnLoad(cygftexte);
            isCygfTestKept = true;
        }
        // A BGM found after one has already been kept is destroyed, so only the first kept copy
        // stays alive across scenes.
        if (isBgmKept)
        {
            Destroy(BGM);
        }
        else
        {
            DontDestroyOnLoad(BGM);
            isBgmKept = true;
        }
    }


    void Update()
    {

    }
}
