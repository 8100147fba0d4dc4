/*
 * Tweens light objects and fades a UI Text. TextAppear is the only method that sets TenAnimEnd,
 * and when its fade finishes it locks control through Contorl.isPass and OnButtonPressed.isPass.
 * Textreturn plays the same motion without touching any flags, and TextDisAppear clears
 * TenAnimEnd.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TenAnim : MonoBehaviour
{
    public GameObject guangA;
    public GameObject guangA_1;
    public GameObject guangB;
    public GameObject guangB_1;
    public GameObject guangC;

    /// <summary>
    /// Static. It is true only after TextAppear's fade completes and is cleared by TextDisAppear.
    /// </summary>
    public static bool TenAnimEnd;
    public Text text;

    public void AnimBox1()
    {
    }

    //这是灯的效果
    public void LightAnim()
    {
        // The two lights get different durations, 0.8 s and 0.6 s, so they arrive at y -0.61 at
        // different times.
        guangA.transform.DOLocalMoveY(-0.61f, 0.8f);
        guangB.transform.DOLocalMoveY(-0.61f, 0.6f);
    }

    //灯的各种效果 off
    public void LightOff()
    {
        // Throws if any of the four objects lacks a HardLight2D component.
        HardLight2D HL = guangA.transform.GetComponent<HardLight2D>();
        HardLight2D HL1 = guangA_1.transform.GetComponent<HardLight2D>();
        HardLight2D HL2 = guangB.transform.GetComponent<HardLight2D>();
        HardLight2D HL3 = guangB_1.transform.GetComponent<HardLight2D>();

        HL.Color = new Color32(46, 22, 46, 255);
        HL1.Color = new Color32(46, 22, 46, 255);
        HL2.Color = new Color32(24, 34, 49, 255);
        HL3.Color = new Color32(24, 34, 49, 255);
    }
    //灯的各种效果 on
    public void LightOn()
    {
        // Snaps both lights back to fixed positions in 0.05 s before setting their brighter
        // colours.
        guangA.transform.DOLocalMove(new Vector3(-3.32f, -0.16f, 0), 0.05f);
        guangB.transform.DOLocalMove(new Vector3(0.03f, -0.16f, 0), 0.05f);
        HardLight2D HL = guangA.transform.GetComponent<HardLight2D>();
        HardLight2D HL1 = guangA_1.transform.GetComponent<HardLight2D>();
        HardLight2D HL2 = guangB.transform.GetComponent<HardLight2D>();
        HardLight2D HL3 = guangB_1.transform.GetComponent<HardLight2D>();

        HL.Color = new Color32(153, 54, 153, 255);
        HL1.Color = new Color32(60, 118, 207, 255);
        HL2.Color = new Color32(60, 118, 207, 255);
        HL3.Color = new Color32(152, 220, 85, 255);
    }

    //文字的出现
    public void TextAppear()
    {
        text.transform.DOLocalMoveY(-106, 0.8f);
        // Fades the text to full alpha over 2 s and only then locks input and sets TenAnimEnd.
        text.DOFade(1, 2f).OnComplete(() =>
        {
            Contorl.isPass = true;
            OnButtonPressed.isPass = true;
            TenAnimEnd = true;
        });
    }


    //到那个的动画
    public void Textreturn()
    {
        text.transform.DOLocalMoveY(-106, 0.8f);
        text.DOFade(1, 2f);
    }

    //文字的消失
    public void TextDisAppear()
    {
        // TenAnimEnd is cleared immediately, not when the 0.2 s fade ends.
        text.DOFade(0, 0.2f);
        TenAnimEnd = false;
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
