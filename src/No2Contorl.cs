/*
 * Drives one moving object. Collisions decide whether a run ends, which Level4 box the object
 * follows, and the level 9 effects; all of these rules are skipped while iscygf is true. Update
 * copies a followed box's x and probes left and right with short raycasts. The results land in
 * nowcandoLeft and nowcandoRight, which the screen buttons read before moving the object.
 */
using DG.Tweening;
using UnityEngine;

public class No2Contorl : MonoBehaviour
{
    public LayerMask layer;
    private RaycastHit2D qian;
    private RaycastHit2D hou;
    public GameMangerNo2 gameMangerNo2;
    public ViewContorl viewContorl;
    public bool nowcandoLeft;
    public bool nowcandoRight;
    public GameObject Parent;
    public GameObject nowfloowgame;
    public bool IsnowFowllA;
    public bool IsnowFowllB;
    public bool isjiaocheng;
    public bool iscygf;
    public NowEnd nowend;
    public bool tesu;
    public bool 教程;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (!iscygf)
        {
            if (collision.gameObject.tag == "Box")
            {
                // In tutorial mode hitting a Box stops movement and flags the Jiaocheng step
                // instead of ending the run; Jiaochengend is also set when the camera is right of
                // x = 0.
                if (教程)
                {
                    viewContorl.CandoMove = false;
                    Object.FindObjectOfType<Jiaocheng>().isdo3 = true;
                    
                    if (Camera.main.transform.position.x > 0)
                    {
                        Object.FindObjectOfType<Jiaocheng>().Jiaochengend = true;
                    }
                }
                else
                {
                    // On level 9 a Box hit starts nowend's effects instead of ending the run.
                    if (gameMangerNo2.NowLevle == 9)
                    {
                        nowend.SanjiaoPosui();
                        nowend.ABDOMove();
                    }
                    else
                    {
                        gameMangerNo2.End = true;
                        viewContorl.CandoMove = false;
                        // On any other level the run ends with DoEnd(false), whereas leaving the
                        // bounds in GameMangerNo2 calls DoEnd(true).
                        viewContorl.DoEnd(false);
                        tesu = false;
                    }
                }
   
            }
            // Following starts only when neither box is already followed, so the first box touched
            // holds the object until Tilemap or Level4box1 clears both flags.
            if (collision.gameObject.name == "Level4box2" && IsnowFowllA == false && IsnowFowllB == false)
            {
                IsnowFowllA = true;
                nowfloowgame = collision.gameObject;
                tesu = false;
            }
            if (collision.gameObject.name == "Level4box3" && IsnowFowllA == false && IsnowFowllB == false)
            {
                IsnowFowllB = true;
                nowfloowgame = collision.gameObject;
                tesu = false;
            }
            if (collision.gameObject.name == "Tilemap")
            {
                IsnowFowllB = false;
                IsnowFowllA = false;
                tesu = false;
            }
            if (collision.gameObject.name == "Level4box1")
            {
                IsnowFowllB = false;
                IsnowFowllA = false;
                tesu = true;
            }
            if (collision.gameObject.name == "Polygon" && gameMangerNo2.NowLevle == 9)
            {
                if (nowend.NowHuifu)
                {
                    nowend.HuiFu();
                    viewContorl.CandoMove = false;
                }
               
            }
        }
    }

    private void Update()
    {
        if (IsnowFowllA)
        {
            if (viewContorl.NowMoveA)
            {
                // Only x is copied, so the object keeps its own height while the box carries it
                // sideways, and only while viewContorl allows that box to move.
                this.gameObject.transform.position = new Vector3(nowfloowgame.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
            }
        }
        if (IsnowFowllB)
        {
            if (viewContorl.NowMoveB)
            {
                this.gameObject.transform.position = new Vector3(nowfloowgame.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
            }
        }

        if (this.gameObject.GetComponent<Rigidbody2D>() != null)
        {
            // Rays start 0.03 below centre when gravityScale is exactly 1 and 0.03 above it for
            // any other value.
            if (this.gameObject.GetComponent<Rigidbody2D>().gravityScale == 1)
            {
                // Each ray starts 0.1 from centre and runs 0.02 further, so only layer colliders
                // between 0.1 and 0.12 units to that side count as blocking.
                qian = Raycast(new Vector2(0.1f, -0.03f), Vector2.right, 0.02f, layer);
                hou = Raycast(new Vector2(-0.1f, -0.03f), Vector2.left, 0.02f, layer);
            }
            else
            {
                qian = Raycast(new Vector2(0.1f, 0.03f), Vector2.right, 0.02f, layer);
                hou = Raycast(new Vector2(-0.1f, 0.03f), Vector2.left, 0.02f, layer);
            }
        }




        // Without a Rigidbody2D the rays are not recast, so qian and hou keep their last hits and
        // the flags repeat the last result.
        if (qian)
        {
            nowcandoRight = false;
        }
        else
        {
            nowcandoRight = true;
        }
        if (hou)
        {
            nowcandoLeft = false;
        }
        else
        {
            nowcandoLeft = true;
        }
    }

    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);
        // In the Scene view, red marks a hit and green a clear path.
        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);
        return hit;
    }

}
