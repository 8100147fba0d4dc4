/*
 * Once time reaches 2 seconds, the three lights tween up to y = 2.47 over 3 seconds. When the
 * third light's tween finishes, the camera tweens to x = 0.
 */
using UnityEngine;
using DG.Tweening;
public class Cameracontorl : MonoBehaviour
{
    public GameObject light1;

    public GameObject ligjt2;

    public GameObject light3;

    public float time;
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
      
        if (time >= 2)
        {
            light1.transform.DOMoveY(2.47f, 3f, false);
            ligjt2.transform.DOMoveY(2.47f, 3f, false);
            light3.transform.DOMoveY(2.47f, 3f, false).OnComplete(()=> {
                gameObject.GetComponent<Camera>().transform.DOMoveX(0, 3f, false);
            });
            
        }
    }
}
