/*
 * Works as a pressure switch. While a horizontal ray against layer hits and a Box has entered the
 * trigger, the child "qiang" becomes a solid grey wall and "button" turns green, and with 第七关 set,
 * JumpA is swapped for JumpB. When the ray misses, the latch clears, the wall reverts to a faded
 * trigger and the button turns red.
 */
using DG.Tweening;
using UnityEngine;

public class FallDownNoCollide : MonoBehaviour
{
    [Header("射线的配置")]
    public float chang;//射线长度
    public Vector2 xPos;
    public float yPos;
    public bool zuo;//射线的朝向
    public bool you;
    public bool 第七关;
    public GameObject JumpA;
    public GameObject JumpB;
    public LayerMask layer;//层级
    public Transform button;//开关
    public float length;//射线长度
    public bool isrc;
    public int dir;
    public bool daiSx;

    /// <summary>
    /// Casts from the transform position plus offset and draws the ray in the Scene view, red on a
    /// hit and green otherwise.
    /// </summary>
    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length,LayerMask layer)
    {
        Vector2 pos = transform.position;
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length,layer);
        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);
        return hit;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag=="Box")
        {
            Debug.Log("这里就是触屏了啊");
            isrc = true;
        }
    }
    void Start()
    {
        button = transform.Find("button");
    }

    // Update is called once per frame
    void Update()
    {
        // The ray uses dir from the previous frame because zuo and you are applied after the cast;
        // if both are set, you wins with -1.
        RaycastHit2D hit = Raycast(xPos, new Vector2(dir, 0), length, layer);
        daiSx = hit ? true : false;
        if (zuo)
        {
            dir = 1;
        }
        if (you)
        {
            dir = -1;
        }


        if (hit&&isrc)
        {
            if (第七关)
            {
                JumpA.SetActive(false);
                JumpB.SetActive(true);
            }

            transform.gameObject.transform.Find("qiang").GetComponent<BoxCollider2D>().isTrigger = false;
            transform.gameObject.transform.Find("qiang").GetComponent<SpriteRenderer>().color = new Color32(128, 128, 128, 255);
            transform.gameObject.transform.Find("button").GetComponent<SpriteRenderer>().color = new Color32(109, 212, 118, 255);
        }
        // Clearing isrc on a miss means a Box must enter the trigger again before the switch can
        // press once more.
        if (!hit)
        {
            isrc = false;
        }

        if (!isrc && !hit)
        {
            transform.gameObject.transform.Find("qiang").GetComponent<BoxCollider2D>().isTrigger = true;
            transform.gameObject.transform.Find("qiang").GetComponent<SpriteRenderer>().color = new Color32(137, 137, 137, 83);
            transform.gameObject.transform.Find("button").GetComponent<SpriteRenderer>().color = new Color32(255, 114, 114, 255);
        }
    }
}
