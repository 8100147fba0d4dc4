/*
 * Shows a playing or a stopped look that follows MusicCtrl's state. On Start, when MusicCtrl is
 * not stopped and nowint is 0, it starts the BGM, hides cha and pulses tp. When nowStop is set, it
 * shows cha, scales it up and silences this object's AudioSource. OnclickNext gives the stopped
 * look for nowint -1 and the playing look for 0, 1 and 2, calling PlayBGM in each of those cases.
 * Any other value does nothing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MusicStation : MonoBehaviour
{
    public AudioClip[] bgm;

    public int i;

    public Transform tp;

    public Transform cha;

    public void UPView()
    {
    }

    public void OnclickNext()
    {
        // nowint is read before PlayBGM runs, so the case reflects MusicCtrl's state at the moment
        // of the click; cases 0 to 2 have identical bodies.
        switch (FindObjectOfType<MusicCtrl>().nowint)
        {
            case -1:
                FindObjectOfType<MusicCtrl>().PlayBGM();
                cha.gameObject.SetActive(true);
                // Only this object's AudioSource is cleared and stopped; MusicCtrl.PlayBGM above
                // still runs in this case.
                transform.GetComponent<AudioSource>().clip = null;
                transform.GetComponent<AudioSource>().Stop();


                cha.DOScale(new Vector3(0.002548182f, 0.002548182f, 0), 0.3f);
                break;
            case 0:
                // cha is deactivated before its shrink tween starts, so the 0.3 s scale-down is
                // not seen.
                cha.gameObject.SetActive(false);
                cha.DOScale(new Vector3(0, 0, 0), 0.3f);
                FindObjectOfType<MusicCtrl>().PlayBGM();
                Debug.Log("开始播放音乐啦");

                // tp grows to 0.005209959 over 0.2 s and then settles to 0.004886673, a 0.4 s
                // pulse; its Z scale goes to 0.
                tp.transform.DOScale(new Vector3(0.005209959f, 0.005209959f, 0f), 0.2f).OnComplete(
                    () => {
                        tp.transform.DOScale(new Vector3(0.004886673f, 0.004886673f, 0f), 0.2f);
                    }
                    );
                break;
            case 1:
                cha.gameObject.SetActive(false);
                cha.DOScale(new Vector3(0, 0, 0), 0.3f);
                FindObjectOfType<MusicCtrl>().PlayBGM();
                Debug.Log("开始播放音乐啦");

                tp.transform.DOScale(new Vector3(0.005209959f, 0.005209959f, 0f), 0.2f).OnComplete(
                   () => {
                       tp.transform.DOScale(new Vector3(0.004886673f, 0.004886673f, 0f), 0.2f);
                   }
                   );
                break;
            case 2:
                cha.gameObject.SetActive(false);
                cha.DOScale(new Vector3(0, 0, 0), 0.3f);
                FindObjectOfType<MusicCtrl>().PlayBGM();
                Debug.Log("开始播放音乐啦");

                tp.transform.DOScale(new Vector3(0.005209959f, 0.005209959f, 0f), 0.2f).OnComplete(
                   () => {
                       tp.transform.DOScale(new Vector3(0.004886673f, 0.004886673f, 0f), 0.2f);
                   }
                   );
                break;
        }

    }

    private void Start()
    {
        if (!FindObjectOfType<MusicCtrl>().nowStop)
        {
            // When not stopped but nowint is anything other than 0, Start leaves the view
            // unchanged.
            if (FindObjectOfType<MusicCtrl>().nowint== 0)
            {//起始值为0
                FindObjectOfType<MusicCtrl>().PlayBGM();
                cha.gameObject.SetActive(false);
                cha.DOScale(new Vector3(0, 0, 0), 0.3f);
                tp.transform.DOScale(new Vector3(0.005209959f, 0.005209959f, 0f), 0.2f).OnComplete(
                    () => {
                        tp.transform.DOScale(new Vector3(0.004886673f, 0.004886673f, 0f), 0.2f);
                    }
                    );
            }
        }
        else
        {
            cha.gameObject.SetActive(true);
            transform.GetComponent<AudioSource>().clip = null;
            transform.GetComponent<AudioSource>().Stop();


            cha.DOScale(new Vector3(0.002548182f, 0.002548182f, 0), 0.3f);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
