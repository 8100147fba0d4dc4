/*
 * Tracks a shared, static count of skill uses that starts at 2 and is reset by ReturnTo. Each use
 * calls redureNumber, which lowers the count and shrinks RedBox and LanBox. Once the count is
 * below 0, SeSkillNumber sets the NoKillNumber flags on Contorl and OnButtonPressed and plays a
 * failure animation that lifts, tilts and drops the boxes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;




public class SquareSkill : MonoBehaviour
{
    /// <summary>
    /// Static, so every SquareSkill shares one count; Start and ReturnTo both set it to 2.
    /// </summary>
    public static int number;
    public GameObject RedBox;
    public GameObject LanBox;
    public GameObject Box;
    public GameObject Ying;
    public int num2;
    void Start()
    {
        number = 2;
    }

    void CreateRedIn()
    {
        // Spawns a Ying copy at RedBox's position and rotation, then grows it to 0.165 over 0.1
        // seconds.
        var box = Instantiate(Ying, new Vector3(RedBox.transform.position.x, RedBox.transform.position.y, RedBox.transform.position.z), RedBox.transform.rotation);
        box.transform.DOScale(new Vector3(0.165f, 0.165f, 0.165f), 0.1f);
    }
    /// <summary>
    /// Counts a use, lowering number by one, and shrinks both boxes one step: 2 uses left is full
    /// size 0.2, then 0.165, 0.13 and 0.1 as number falls to 1, 0 and -1; other values change nothing.
    /// </summary>
    public void redureNumber()
    {
        number--;
        switch (number)
        {


            case 1:
                RedBox.transform.DOScale(new Vector3(0.165f, 0.165f, 0.165f), 0.1f).OnComplete(() =>
                {
                });

                LanBox.transform.DOScale(new Vector3(0.165f, 0.165f, 0.165f), 0.6f);

                break;
            case 0:
                RedBox.transform.DOScale(new Vector3(0.13f, 0.13f, 0.13f), 0.1f).OnComplete(() =>
                {
                    // Once RedBox has shrunk, its child named Ying is scaled to match.
                    RedBox.gameObject.transform.Find("Ying").DOScale(new Vector3(0.13f, 0.13f, 0.13f), 0.6f);
                });

                LanBox.transform.DOScale(new Vector3(0.13f, 0.13f, 0.13f), 0.6f);

                break;
            case -1:
                // 缩小红色箱子
                RedBox.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.6f);

                LanBox.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.6f);
                break;
        }
    }

    public void SeSkillNumber()
    {
        // The count goes 2, 1, 0, -1 over three uses, so this fires from the third use on.
        if (number < 0)
        {
            Contorl.NoKillNumber = true;
            OnButtonPressed.NoKillNumber = true;
            Debug.Log("次数已经用完了，不在交互，做一个失败的动画");
            errorAnim();
        }

    }
    void Update()
    {
        // Copies the static count into an instance field each frame.
        num2 = number;
    }


    void FalseW()
    {
        Contorl.isW = false;
        OnButtonPressed.isW = false;
    }

    // 失败动画
    void errorAnim()
    {
        // isW stays true for the whole animation. Gravity is removed while Box turns to 90 degrees
        // and both boxes rise 0.25 over 0.3 seconds. Then Box turns to 45, gravity returns, and
        // FalseW clears isW 0.4 seconds later.
        Contorl.isW = true;
        OnButtonPressed.isW = true;
        RedBox.GetComponent<Rigidbody2D>().gravityScale = 0;
        LanBox.GetComponent<Rigidbody2D>().gravityScale = 0;
        Box.transform.DORotate(new Vector3(0, 0, 90), 0.3f);
        RedBox.transform.DOMoveY(RedBox.transform.position.y + 0.25f, 0.3f);
        LanBox.transform.DOMoveY(LanBox.transform.position.y + 0.25f, 0.3f).OnComplete(() =>
        {
            Box.transform.DORotate(new Vector3(0, 0, 45), 0.25f).OnComplete(() =>
            {
                RedBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                LanBox.GetComponent<Rigidbody2D>().gravityScale = 1;
                Invoke("FalseW", 0.4f);
            });
        });

    }

    //每次重进将砖块次数变为2
    public void ReturnTo()
    {
        number = 2;
        RedBox.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.1f);
        LanBox.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.1f);
        Contorl.NoKillNumber = false;
        OnButtonPressed.NoKillNumber = false;
    }
}
