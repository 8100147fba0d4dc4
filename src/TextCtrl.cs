/*
 * Drives a UI Text that follows FangK horizontally on screen. It fades out on request. Before the
 * scene change it fades in, waits, pans the camera 4 units and loads Jiaochen2.
 */
using UnityEngine;
using DG.Tweening;

public class TextCtrl : MonoBehaviour
{
    public GameObject FK;
    public void disappear()
    {
        // Invoke finds dis by name, so renaming that method breaks the delay without any compile
        // error.
        Invoke("dis", 1f);

    }
    public void dis() {
        this.gameObject.GetComponent<UnityEngine.UI.Text>().DOFade(0, 1);
    }
    public void Appear() {
        this.gameObject.transform.DOLocalMoveY(156f, 2f);
        this.gameObject.GetComponent<UnityEngine.UI.Text>().DOFade(1, 1).OnComplete(() => {
            Invoke("Gonext",2f);
        });
    }
    public void Gonext() {

        this.gameObject.GetComponent<UnityEngine.UI.Text>().DOFade(0, 0.5f);
        Camera.main.transform.DOMoveX(Camera.main.transform.position.x + 4, 1f).OnComplete(() => {
            // The cygfTest flags are set just before LoadScene, inside the camera tween's
            // completion.
            FindObjectOfType<cygfTest>().isdoOn = true;
            FindObjectOfType<cygfTest>().isdoKaichang = true;
            UnityEngine.SceneManagement.SceneManager.LoadScene("Jiaochen2");

        });
    }

    // Start is called before the first frame update
    void Start()
    {
        FK = GameObject.Find("FangK");
    }
    private void Update()
    {
        // FangK's world position becomes a screen point, and only its x is copied; the text keeps
        // its own y and z.
        Vector3 fangKPosition = Camera.main.WorldToScreenPoint(FK.transform.position);
        this.gameObject.transform.position = new Vector3(fangKPosition.x,this.gameObject.transform.position.y, this.gameObject.transform.position.z);
    }
}
