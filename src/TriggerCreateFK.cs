using UnityEngine;
using DG.Tweening;

/// <summary>
/// On block contact, shows the child object named name; with chooseResult 1 it grows it from zero
/// width to Length.
/// </summary>
public class TriggerCreateFK : MonoBehaviour
{
    public GameObject BeiCreate;
    public string name;
    public int chooseResult;
    public float Length;
    // Start is called before the first frame update
    void Start()
    {
        
        // The child is looked up once at Start and must exist under this object with exactly that
        // name.
        BeiCreate = this.gameObject.transform.Find(name).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Huanyuan() {
        BeiCreate.SetActive(false);
    }

    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Box") {
                BeiCreate.SetActive(true);
                if (chooseResult == 1)
                {
                    // Collapses the width almost at once, then LengthAnim grows it from zero.
                    BeiCreate.transform.DOScaleX(0, 0.01f).OnComplete(LengthAnim);
                }
                else if (chooseResult==2)
                {
                }

        }
    }

    /// <summary>
    /// 放大和缩小并遮挡地图
    /// </summary>
    public void LengthAnim() {
        BeiCreate.transform.DOScaleX(Length, 0.6f);
        
    }

    /// <summary>
    /// 新的遮挡动画方法 :由黑色逐步显现出来（基于颜色变化）
    /// </summary>
    public void littleBylittle() {
        // Only tints toward a fixed colour; it does not activate BeiCreate.
        BeiCreate.transform.GetComponent<SpriteRenderer>().DOColor(new Color32(74, 77, 138, 163), 0.8f);
    }

    /// <summary>
    /// 遮挡恢复
    /// </summary>
    public void HuanYuan() {
        BeiCreate.SetActive(false);
    }
}
