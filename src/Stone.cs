/*
 * Drives a stone puzzle piece. When the stone touches a collider named jianceStone, its outline
 * grows, moves to the stone's x, shrinks and changes colour. The falling tile then glides to a new
 * place, and the blocker shuDang is shown. Huanyuan undoes all of this, using the outline pose
 * saved in Start.
 */
using UnityEngine;
using DG.Tweening;

public class Stone : MonoBehaviour
{
    public GameObject Change1;
    public GameObject xuxian;
    public GameObject DownFk;
    public GameObject shuDang;
    public static bool xiec;
    public bool isUpDown;
    Vector3 xuxianPos, xuxianScale;
    /// <summary>
    /// Returns the stone, outline, falling tile and blocker to their start positions and colour;
    /// the outline's are kept at Start, the others are local and fixed.
    /// </summary>
    public void Huanyuan()
    {
        xuxian.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        xuxian.transform.localPosition = xuxianPos;
        xuxian.transform.localScale = xuxianScale;
        Change1.transform.DORotate(new Vector3(0, 0, 0), 1f);
        gameObject.transform.DOLocalMove(new Vector3(298.5f, -5.455f, 0), 0.5f);
        DownFk.transform.DOLocalMove(new Vector3(312.71f, 0, 0), 2f);
        shuDang.SetActive(false);
    }
    void Start()
    {
        // Huanyuan restores these saved values, so Start must run before any reset.
        xuxianPos = xuxian.transform.localPosition;
        xuxianScale = xuxian.transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Dong()
    {
        DownFk.transform.DOLocalMove(new Vector3(285.01f, 3.98f, 0), 2f);

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.name == "jianceStone")
        {
            Changexuxian();
            shuDang.SetActive(true);

        }

    }
    void Changexuxian()
    {
        // The second stage runs only after the 0.5-second enlargement completes; Dong then takes 2
        // seconds to move DownFk.
        xuxian.transform.DOScale(new Vector3(2.5f, 3.2f, 0), 0.5f).OnComplete(() =>
        {
            xuxian.transform.DOMoveX(gameObject.transform.position.x, 0.2f);
            xuxian.transform.DOScale(new Vector3(1.9f, 2.4f, 0), 0.5f);
            xuxian.GetComponent<SpriteRenderer>().color = new Color32(191, 251, 131, 255);
            Dong();
        });
    }
}
