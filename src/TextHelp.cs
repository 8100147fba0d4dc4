/*
 * Shows hints in three UI Text fields, using DOFade for visibility and DOText to type the lines
 * in. oneHelp shows two lines, twoHelp types a two-part hint, and HideHelp fades all three out
 * almost at once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class TextHelp : MonoBehaviour
{
    public Text text1;
    public Text text2;
    public Text text1_2;

    public void oneHelp() {
        string xs = "将两个方块碰撞在一起过关";
        string xs1 = "点击这里可以打开菜单 ";
        text1.DOFade(1, 1);
        text1.DOText(xs,1);
        text1_2.DOFade(1, 1);
        text1_2.DOText(xs1, 1);
        text2.DOFade(0, 1);
    }
    public void twoHelp() {
        string xs1 = "有些方块是不显示的,要根据影子";
        string xs = "你可以根据影子的方向 - 判断方块的位置";
        // The fields are set to a space first so DOText types each line from scratch rather than
        // from the old text.
        text2.text = " ";
        text1.text = " ";
        text1_2.text = " ";
        text2.DOText(xs, 1).OnComplete(()=> {
            text1.DOFade(1, 1);
            text1.DOText(xs1, 1);
        });
        text2.DOFade(1, 1);
        text1.DOText(xs1, 1);
    }
    public void HideHelp() {
        text1.DOFade(0, 0.01f);
        text2.DOFade(0, 0.01f);
        text1_2.DOFade(0, 0.01f);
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
