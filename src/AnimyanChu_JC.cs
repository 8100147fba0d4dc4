/*
 * Plays the feedback for the left and right touch panels. ChangColorChuping picks a panel by index
 * and fades that panel's first child and hand image to 30% opacity over 1 s, while the hand pulses
 * larger and then settles back. Choice 0 shows only the left panel and choice 1 only the right,
 * and each of these clears the shared CtrlManager left and right pressed flags. Choice 2 first
 * restores the panel backgrounds through trueDitu and then shows both panels. The other methods
 * show or hide the panels, or only their first children, with no animation.
 */
using DG.Tweening;
using UnityEngine;

public class AnimyanChu_JC : MonoBehaviour
{
    
    /// <summary>
    /// Left panel. Its first child holds the Image that is faded here and that falseDitu and
    /// trueDitu toggle.
    /// </summary>
    public GameObject zuo;
    public GameObject you;
    /// <summary>
    /// Hand images. Each needs an Image component, because the pulse scales it and the fade changes
    /// its alpha.
    /// </summary>
    public GameObject zuoShou;
    public GameObject youShou;
    public GameObject MoveLeftPos;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ChangColorChuping(int choose)
    {
        if (choose == 0)
        {
            zuo.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().DOFade(0.3f, 1f);
            zuoShou.gameObject.GetComponent<UnityEngine.UI.Image>().DOFade(0.3f, 1f);
            // Pulse: the hand grows to 0.1877 x 0.0402 over 0.5 s, then the OnComplete callback
            // shrinks it to 0.12 x 0.0256 over another 0.5 s, so the pulse ends with the 1 s fade.
            zuoShou.transform.DOScale(new Vector3(0.1877f, 0.0402f, 0f), 0.5f).OnComplete(() =>
            {
                zuoShou.transform.DOScale(new Vector3(0.12f, 0.0256f, 0f), 0.5f);
            });
            zuo.SetActive(true);
            CtrlManager.leftDown = false;
            CtrlManager.rightDown = false;
            you.SetActive(false);

        }
        else if (choose == 1)
        {

            you.SetActive(true);
            youShou.transform.DOScale(new Vector3(0.1877f, 0.0402f, 0f), 0.5f).OnComplete(() =>
            {
                youShou.transform.DOScale(new Vector3(0.12f, 0.0256f, 0f), 0.5f);
            });
            you.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().DOFade(0.3f, 1f);
            youShou.GetComponent<UnityEngine.UI.Image>().DOFade(0.3f, 1f);
             CtrlManager.leftDown = false;
            CtrlManager.rightDown = false;
            // Drives the left images' alpha toward 0. Choices 0 and 2 fade them back up to 0.3
            // when the left panel is shown again.
            zuo.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().DOFade(0, 0.5f);
            zuoShou.gameObject.GetComponent<UnityEngine.UI.Image>().DOFade(0, 0.5f);
            zuo.SetActive(false);
        }
        else if (choose == 2)
        {

            // Re-enables the first children in case falseDitu hid them, so the fades below act on
            // visible images.
            trueDitu();
            zuo.SetActive(true);
            zuo.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().DOFade(0.3f, 1f);
            zuoShou.gameObject.GetComponent<UnityEngine.UI.Image>().DOFade(0.3f, 1f);
            zuoShou.transform.DOScale(new Vector3(0.1877f, 0.0402f, 0f), 0.5f).OnComplete(() =>
            {
                zuoShou.transform.DOScale(new Vector3(0.12f, 0.0256f, 0f), 0.5f);
            });
            you.SetActive(true);
            you.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().DOFade(0.3f, 1f);
            youShou.gameObject.GetComponent<UnityEngine.UI.Image>().DOFade(0.3f, 1f);
            youShou.transform.DOScale(new Vector3(0.1877f, 0.0402f, 0f), 0.5f).OnComplete(() =>
             {
                 youShou.transform.DOScale(new Vector3(0.12f, 0.0256f, 0f), 0.5f);
             });

        }
    }


    //假的开始
    public void falseDitu()
    {
        // Hides only the first children. The panels stay active, unlike in falseChup.
        zuo.transform.GetChild(0).gameObject.SetActive(false);
        you.transform.GetChild(0).gameObject.SetActive(false);
    }
    //真的开始
    public void trueDitu()
    {
        zuo.transform.GetChild(0).gameObject.SetActive(true);
        you.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void falseChup()
    {
        you.SetActive(false);
        zuo.SetActive(false);

    }
    public void trueChup()
    {
        you.SetActive(true);
        zuo.SetActive(true);
    }
}
