/*
 * Level-select buttons: each button reads its level from the last character of its object name,
 * with 0 standing for 10, and compares it with the value from Save.ReadLoad1. ChangeColor tints
 * the button by that comparison. OnPointerDown either starts an unlocked level through Speen,
 * TopChoose and UIChange or plays the refusal sound. The button named 重试 instead restarts the
 * level that Speen reports.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AudioManager : MonoBehaviour, IPointerDownHandler
{
    public AudioClip cursor;
    public AudioClip wu;
    public AudioClip chongshi;
    public GameObject kaichang;
    private AudioSource audioSource;
    private bool isMute;
    public int level;



    // Start is called before the first frame update
    void Start()
    {
        // The retry button "重试" has no level digit to colour by.
        if (gameObject.name != "重试")
        {
            ChangeColor();
        }

    }

    public void PlayCursor()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // Maps a parsed 0 to 10 every frame, the same mapping ChangeColor applies, so a name
        // ending in "10" counts as level 10.
        if (level == 0)
        {
            level = 10;
        }
    }


    void retry()
    {
        FindObjectOfType<Contorl>().Over();
    }
    public void ChangeColor()
    {


        Debug.Log("bian 改变颜色啊你倒是");
        // The final character of the name is the level: a name ending in "7" gives 7, and one
        // ending in "10" gives 0. int.Parse throws if that character is not a digit.
        level = int.Parse(gameObject.name.Substring(gameObject.name.Length - 1));
        int savedLevel = FindObjectOfType<Save>().ReadLoad1();
        Debug.Log("bian 现在存档第几关了" + savedLevel + "第几关" + level);
        if (level == 0)
        {
            level = 10;
        }
        // Levels up to and including the saved value get the light sprite with black text, and
        // later ones get the grey sprite with white text. For a saved value of 3, level 3 is light
        // and level 4 is grey.
        if (level <= savedLevel)
        {
            gameObject.transform.GetComponent<SpriteRenderer>().color = new Color32(225, 255, 255, 255);
            transform.Find("Canvas").transform.Find("Text").transform.GetComponent<Text>().color = new Color32(0, 0, 0, 255);
        }
        else if (level > savedLevel)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color32(96, 96, 96, 255);
            transform.Find("Canvas").transform.Find("Text").transform.GetComponent<Text>().color = new Color32(255, 255, 255, 255);

        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        TenBox.isTenAnim = false;
        audioSource = GetComponent<AudioSource>();
        if (gameObject.name == "重试")
        {
            FindObjectOfType<MusicCtrl>().ReTry();
            Debug.Log("点到重试了");
            level = (int)FindObjectOfType<Speen>().querylevel();
            Speen.Nowmove = false;
            // TopChoose moves to Pass[level - 1], so the level from querylevel picks the button
            // one place before its own number.
            FindObjectOfType<TopChoose>().TopChooseMove(level);
            FindObjectOfType<Speen>().NowRotate();
            FindObjectOfType<UIChange>().PlayState();
            // Contorl.Over runs through the retry method 0.1 seconds after the resets above.
            Invoke("retry", 0.1f);
            return;

        }



        int savedLevel = FindObjectOfType<Save>().ReadLoad1();
        Debug.Log("点击关卡");
        try
        {
            // If the last character is not a digit, int.Parse throws and the empty catch ends the
            // press with nothing else done.
            level = int.Parse(gameObject.name.Substring(gameObject.name.Length - 1));
            Debug.Log("点击的是第几关呢" + level);
            // A level counts as unlocked when it is at most the saved value, the same rule
            // ChangeColor uses (a 0 counts as 10).
            if ((level == 0 ? 10 : level) < savedLevel + 1)
            {
                Debug.Log("包含，wsmbuzhix??已过关");
                FindObjectOfType<MusicCtrl>().choosePass();
                Speen.Nowmove = false;
                Contorl.isPass = true;
                OnButtonPressed.isPass = true;
                // Speen.End receives the raw digit, so level 10 arrives as 0, while TopChooseMove
                // gets the mapped 10.
                FindObjectOfType<Speen>().End(level);
                FindObjectOfType<TopChoose>().TopChooseMove(level == 0 ? 10 : level);
                FindObjectOfType<UIChange>().PlayState();
            }
            else
            {
                FindObjectOfType<MusicCtrl>().choosePassNO();
                Debug.Log("Save 你还没有解锁这一关呢");
            }
            Debug.Log("继续啊" + level + "  " + savedLevel);
            // These text and help changes run whether or not the level was unlocked.
            if (level == 1)
            {
                FindObjectOfType<TenAnim>().TextDisAppear();
            }
            else if (level == 2)
            {

            }
            else if (level == 0)
            {
                Debug.Log("没有执行这个吗？");
            }
            else
            {

                FindObjectOfType<TextHelp>().HideHelp();
                FindObjectOfType<TenAnim>().TextDisAppear();
            }

        }
        catch
        {
        }


    }


    public void yanc()
    {
    }
}
