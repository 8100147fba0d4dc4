/*
 * Over two seconds, eases the camera to local y 0.03 and orthographic size 1.
 */
using DG.Tweening;
using UnityEngine;

public class CameraCtrl : MonoBehaviour
{
    public Camera camera;
    void Start()
    {
        camera.transform.DOLocalMoveY(0.03f, 2);
        camera.DOOrthoSize(1, 2);
    }

    void Update()
    {

    }
}
