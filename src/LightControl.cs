/*
 * Runs a three-part light animation with DOTween. AnimDong shows and turns guangA, guangB and
 * guangC one after another, then slides them together. LightExit undoes part of it and then calls
 * Fangkuai.ReAppear.
 */
using UnityEngine;
using DG.Tweening;
public class LightControl : MonoBehaviour
{
    public GameObject guangA;
    public GameObject guangB;
    public GameObject guangC;
    public void AnimDong()
    {
        guangA.SetActive(true);
        guangA.transform.DORotate(new Vector3(0, 0, 90), 1f).OnComplete(() => {
            guangB.SetActive(true);
            guangB.transform.DORotate(new Vector3(0, 0, 0), 1f).OnComplete(() => {
                guangC.SetActive(true);
                guangC.transform.DORotate(new Vector3(0, 0, 90), 1f).OnComplete(() => {
                    // Set after all three one-second turns finish, about three seconds in, before
                    // the final 1.5 s slide, so FlowPathCtrl can react while the pieces are still
                    // moving.
                    FlowPathCtrl.LightMove1End = true;
                    guangA.transform.DOLocalMove(new Vector3(0.14f, 0.7f, 0.02f), 1.5f);
                    guangB.transform.DOLocalMove(new Vector3(0.14f, 0.7f, 0.02f), 1.5f);
                    guangC.transform.DOLocalMove(new Vector3(0.14f, 0.71f, 0.02f), 1.5f).OnComplete(() => {
                        
                    });
                });
            });
        });
    }
    public void LightExit()
    {
        FindObjectOfType<FlowPathCtrl>().end = true;
        guangA.SetActive(false);
        // guangB's turn must finish before guangC moves, and Fangkuai reappears only after
        // guangC's final 0.2 s turn.
        guangB.transform.DOLocalRotate(new Vector3(0, 0, 0), 1f).OnComplete(() => {
            guangB.transform.DOLocalMove(new Vector3(-0.03f,0.48f,0.0211f), 1f);
            guangC.transform.DOLocalMove(new Vector3(0.11f, 0.53f, 0.0211f), 1f).OnComplete(() => {
                guangC.transform.DORotate(new Vector3(0, 0, 0), 0.2f).OnComplete(() => {
                    FindObjectOfType<Fangkuai>().ReAppear();
                    
            });
            });
        });
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
