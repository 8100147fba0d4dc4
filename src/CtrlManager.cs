/*
 * Chooses a camera entry motion at scene start from cygfTest.rowint, and each frame copies the
 * static press flags written by OnButtonPressed into inspector fields.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LitJson;

public class CtrlManager : MonoBehaviour
{
    public static bool leftDown;
    public static bool rightDown;

    public bool left;
    public bool right;

    public Save save;

    void Start()
    {
        if (FindObjectOfType<cygfTest>().rowint == 3)
        {
            Camera.main.transform.DOMoveX(0, 0);
            print("执行的这个1");
        }
        else if (FindObjectOfType<cygfTest>().rowint == 6)
        {
            // A zero-duration tween snaps the camera to y -2.82, then a one-second tween slides it
            // back to y 0.
            Camera.main.transform.DOMoveY(-2.82f, 0);
            Camera.main.transform.DOMoveY(0, 1);
            print("执行的这个2");
        }
        else
        {
            // Any other row value, such as the 4 set by Next, starts the camera 5 units to the
            // left and slides it to x 0 in 0.3 seconds.
            Camera.main.transform.DOMoveX(Camera.main.transform.position.x - 5, 0);
            Camera.main.transform.DOMoveX(0, 0.3f);
            print("执行的这个3");
        }
    }

    void Update()
    {
        left = leftDown;
        right = rightDown;
    }

    public void GoNowdoLevel()
    {
        Camera.main.transform.DOMoveY(-2.82f, 0);
        Camera.main.transform.DOMoveY(0, 1);
    }
}
