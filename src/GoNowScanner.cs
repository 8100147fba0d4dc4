/*
 * Plays a one-time camera zoom to orthographic size 1.1 over 1.9 seconds, then calls view.OnPlays,
 * hides cx and deactivates itself.
 */
using DG.Tweening;
using UnityEngine;

public class GoNowScanner : MonoBehaviour
{
    public SetLevel setLevel;
    public ViewContorl view;
    public bool nowgo;
    public GameObject cx;
    void Start()
    {
        setLevel = GameObject.FindObjectOfType<SetLevel>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnclickNow()
    {
        // nowgo blocks further clicks while the zoom runs.
        if (!nowgo)
        {
            nowgo = true;
            Camera.main.DOOrthoSize(1.1f, 1.9f).OnComplete(() =>
            {
                view.OnPlays();
                cx.SetActive(false);
                nowgo = false;
                this.gameObject.SetActive(false);
            });

        }

    }
}
