/*
 * Switches between a menu view and a play view, with isStat true in play. Start zooms the camera
 * out to size 1.5 and hides the left and right controls. A press from the menu zooms in to 1.1 and
 * shows the controls. A press during play shows goin, hides the controls and zooms back to 1.5.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class MenuScene : MonoBehaviour, IPointerDownHandler
{
    public GameObject left;
    public GameObject right;
    public GameObject goin;
    public AudioClip clip;
    public bool isStat;

    public void MenuCaidan()
    {
        Camera.main.DOOrthoSize(1.5f, 1f);
        isStat = true;
        left.SetActive(false);
        right.SetActive(false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("点击了");
        FindObjectOfType<MusicCtrl>().ReTry();

        if (FindObjectOfType<Speen>().querylevel() == 10)
        {
            TenBox.isTenAnim = false;
        }
        if (!isStat)
        {
            Debug.Log("进入游戏----菜单BUG");
            FindObjectOfType<UIChange>().MenuState();
            // isStat becomes true only when the one-second zoom finishes, so a press during the
            // zoom still takes this menu branch.
            Camera.main.DOOrthoSize(1.1f, 1f).OnComplete(() =>
            {
                isStat = true;
                Speen.Nowmove = true;
                OnButtonPressed.isPass = false;
                OnButtonPressed.isW = false;

                FindObjectOfType<UIChange>().MenuState();

            });
            left.SetActive(true);
            right.SetActive(true);
            goin.SetActive(false);

        }
        else
        {
            Debug.Log("打开菜单----菜单BUG");
            goin.SetActive(true);
            left.SetActive(false);
            right.SetActive(false);
            // isStat likewise turns false only after this zoom completes, which is also when
            // UIChange switches to its play position.
            Camera.main.DOOrthoSize(1.5f, 1f).OnComplete(() =>
           {
               FindObjectOfType<UIChange>().PlayState();
               isStat = false;
           });
        }}
    void Start()
    {
        Camera.main.DOOrthoSize(1.5f, 0.01f);
        left.SetActive(false);
        right.SetActive(false);


    }

    public void TrueScreen()
    {
        left.SetActive(true);
        // Clears isDown on the first OnButtonPressed found and on those of both controls, so
        // neither control starts out held when shown.
        FindObjectOfType<OnButtonPressed>().isDown = false;
        left.gameObject.GetComponent<OnButtonPressed>().isDown = false;
        right.gameObject.GetComponent<OnButtonPressed>().isDown = false;
        right.SetActive(true);


    }
    public void FalseScreen()
    {
        // Releases both CtrlManager directions before hiding the controls.
        CtrlManager.leftDown = false;
        CtrlManager.rightDown = false;
        left.SetActive(false);
        right.SetActive(false);




    }
    void Update()
    {

    }
}
