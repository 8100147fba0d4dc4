/*
 * Moves a map object along x in steps of 6 units to go from level to level, and resets two physics
 * pieces, Ared and Bbuld, for the level they arrive in. End, End(int) and End2 each run a chain of
 * DOTween callbacks: a scale pulse on this object, then a DecideLevel call that places the pieces
 * with trigger colliders and gravity off, an optional camera zoom-out, the map move to TransX, and
 * finally a restore of physics and control flags with relieve scheduled through Invoke. The level
 * number is derived from the map's x as |x/6|+1, so the map's position is the state every step
 * reads. Static flags such as Nowmove, isend and the Contorl locks let other components see
 * whether a transition is under way, and CheckFKHorStat separately classifies the pieces'
 * rotations.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Ared, Bbuld and map are public fields that no code here assigns, so they must be set in the
/// Inspector; every transition dereferences them.
/// </summary>
public class Speen : MonoBehaviour
{
    private void Start()
    {
    }

    /// <summary>
    /// Invoked by name 0.8 s after the in-place restore in End(int); its body is empty, so that
    /// call changes nothing.
    /// </summary>
    private void truechup()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Tweens this object's z rotation to 45° over 0.5 s, and only when that finishes starts a
    /// second 0.5 s tween to 225°. Both targets are absolute angles, so calling it again heads back
    /// to 45° rather than adding to the current angle.
    /// </summary>
    public void NowRotate()
    {
        gameObject.transform.DORotate(new Vector3(0f, 0f, 45f), 0.5f).OnComplete(delegate
        {
            gameObject.transform.DORotate(new Vector3(0f, 0f, 225f), 0.5f);
        });
    }

    /// <summary>
    /// Finds the TenCtrl component on the object named TenCtrl, which yc uses later, and seeds
    /// level from the map's starting x. For example, x = -18 gives |-18/6|+1 = 4.
    /// </summary>
    private void Awake()
    {
        this.tenCtrl = GameObject.Find("TenCtrl").GetComponent<TenCtrl>();
        this.level = Math.Abs(this.map.transform.position.x / 6f) + 1f;
    }

    /// <summary>
    /// Runs the same advance chain as the parameterless End, but the callback after the map move is
    /// empty. Colliders stay triggers, gravity stays 0, rotation stays frozen, Nowmove stays false
    /// and relieve is not scheduled. End switches to this for level 9 when the object named 第十关
    /// exists.
    /// </summary>
    private void ling()
    {
        Debug.Log("End不带参");
        Speen.Nowmove = false;
        gameObject.transform.DOScale(new Vector3(0.23f, 0.23f, 0.23f), 0.5f).OnComplete(delegate
        {
            gameObject.transform.DOScale(new Vector3(0.19f, 0.19f, 0.25f), 0.5f).OnComplete(delegate
            {
                UnityEngine.Object.FindObjectOfType<SquareSkill>().ReturnTo();
                this.DecideLevel();
                this.Ared.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0f;
                this.Bbuld.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0f;
                this.Ared.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.1f);
                this.Bbuld.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.1f);
                this.Ared.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
                this.Bbuld.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
                // One step of 6 further left than the map is now: map x -48 (level 9) gives -54,
                // the resting x of level 10.
                this.TransX = this.map.transform.position.x - 6f;
                Camera.main.DOOrthoSize(1.5f, 1f).OnComplete(delegate
                {
                    UnityEngine.Object.FindObjectOfType<TopChoose>().TopChooseMove();
                    this.map.transform.DOMove(new Vector3(this.TransX, 0.21f, 0f), 1f, false).OnComplete(delegate
                    {
                    });
                });
            });
        });
    }

    /// <summary>
    /// Starts 0.8 s tweens of both pieces to absolute world positions and returns at once, so
    /// callers carry on while the pieces are still moving.
    /// </summary>
    private void RedandBulePostion(Vector3 Apos, Vector3 Bpos)
    {
        this.Ared.transform.DOMove(Apos, 0.8f, false);
        this.Bbuld.transform.DOMove(Bpos, 0.8f, false);
    }

    /// <summary>
    /// Advances one level from the map's current position. The TenAnimEnd test below reads the
    /// level field as it stood before querylevel recomputes it.
    /// </summary>
    public void End()
    {
        if (this.level != 10.0)
        {
            TenAnim.TenAnimEnd = false;
        }
        this.goin.SetActive(false);
        this.level = this.querylevel();
        Debug.Log("当前的level+" + this.level);
        // Levels 6, 5 and 4 each reset a level-specific object through Huanyuan. FindObjectOfType
        // finds only an object present in the scene, so that object has to exist when the level is
        // reached.
        if (this.level == 6.0)
        {
            UnityEngine.Object.FindObjectOfType<Stone>().Huanyuan();
        }
        if (this.level == 5.0)
        {
            UnityEngine.Object.FindObjectOfType<firstCeng>().Huanyuan();
        }
        if (this.level == 4.0)
        {
            UnityEngine.Object.FindObjectOfType<Shuangchufa>().Huanyuan();
        }
        // level + 1 == 10 means the map rests at level 9 (x = -48). If the object named 第十关
        // exists, the method hands over to ling and returns, so the restore steps at the end of
        // the chain below do not run on that path.
        if (this.level + 1.0 == 10.0)
        {
            Debug.Log("执行这个吗？" + GameObject.Find("第十关"));
            if (GameObject.Find("第十关") == null)
            {
                Debug.Log("接下来执行这个啊");
            }
            if (GameObject.Find("第十关"))
            {
                Debug.Log("难不成执行这个？？？");
                this.CharapeEnd = true;
                this.ling();
                return;
            }
        }
        Debug.Log("End不带参");
        Speen.Nowmove = false;
        // Scales to 0.23 and then back to 0.19, 0.5 s each. Every later step lives in callbacks,
        // so End returns immediately while Nowmove stays false until the map move finishes.
        gameObject.transform.DOScale(new Vector3(0.23f, 0.23f, 0.23f), 0.5f).OnComplete(delegate
        {
            gameObject.transform.DOScale(new Vector3(0.19f, 0.19f, 0.25f), 0.5f).OnComplete(delegate
            {
                UnityEngine.Object.FindObjectOfType<SquareSkill>().ReturnTo();
                // DecideLevel recomputes level and tweens the pieces to the next level's start
                // spots. Their colliders are triggers and gravity is 0 here, so they neither
                // collide nor fall during the move.
                this.DecideLevel();
                this.Ared.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0f;
                this.Bbuld.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0f;
                this.Ared.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.1f);
                this.Bbuld.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.1f);
                this.Ared.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
                this.Bbuld.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
                // Worked case: level 3 rests at x = -12, so TransX becomes -18, where querylevel
                // returns 4.
                this.TransX = this.map.transform.position.x - 6f;
                Camera.main.DOOrthoSize(1.5f, 1f).OnComplete(delegate
                {
                    UnityEngine.Object.FindObjectOfType<TopChoose>().TopChooseMove();
                    this.map.transform.DOMove(new Vector3(this.TransX, 0.21f, 0f), 1f, false).OnComplete(delegate
                    {
                        Debug.Log("这个动画执行了几遍呢");
                        this.Ared.GetComponent<BoxCollider2D>().isTrigger = false;
                        this.Bbuld.GetComponent<BoxCollider2D>().isTrigger = false;
                        Contorl.suo = false;
                        Speen.Nowmove = true;
                        // Zooms back to a fixed 1.11 over 0.8 s; relieve fires at the same 0.8 s
                        // mark and lifts the rotation freeze.
                        Camera.main.DOOrthoSize(1.11f, 0.8f);
                        UnityEngine.Object.FindObjectOfType<UIChange>().PlayState();
                        Invoke("relieve", 0.8f);
                    });
                });
                // Cleared as soon as the zoom-out starts, about 2 s (1 s zoom plus 1 s move)
                // before the map arrives.
                Speen.isend = false;
            });
        });
    }

    /// <summary>
    /// Moves the map to an explicit level rather than to the next one. The int parameter hides the
    /// level field, so every level below means the argument, and this method never updates the
    /// field.
    /// </summary>
    public void End(int level)
    {
        if (level != 10)
        {
            TenAnim.TenAnimEnd = false;
        }
        Debug.Log("你在死亡的时候到底触发了啥-over");
        this.goin.SetActive(false);
        if (level == 6)
        {
            UnityEngine.Object.FindObjectOfType<Stone>().Huanyuan();
        }
        if (level == 5)
        {
            UnityEngine.Object.FindObjectOfType<firstCeng>().Huanyuan();
        }
        if (level == 4)
        {
            UnityEngine.Object.FindObjectOfType<Shuangchufa>().Huanyuan();
        }
        // Level 8 is the only level reset through ReSetPass.ResetLevel instead of Huanyuan.
        if (level == 8)
        {
            UnityEngine.Object.FindObjectOfType<ReSetPass>().ResetLevel();
        }
        // 0 is treated as level 10, so TransX later becomes 10 * -6 + 6 = -54. The TenAnimEnd
        // check above already ran with 0 and cleared the flag.
        if (level == 0)
        {
            level = 10;
        }
        // For level 1, when save.ReadLoad1() returns 1 and cygfTest's isdoKaichang is false, scene
        // index 1 is loaded. Unity performs LoadScene on the next frame, so the rest of this
        // method still runs in this one.
        if (level == 1 && this.save.ReadLoad1() == 1 && !UnityEngine.Object.FindObjectOfType<cygfTest>().isdoKaichang)
        {
            MonoBehaviour.print("执行这里了");
            UnityEngine.Object.FindObjectOfType<cygfTest>().isdoOn = false;
            SceneManager.LoadScene(1);
        }
        // Counts as a retry when the requested level matches the map's position. This uses the
        // signed x, not Math.Abs as querylevel does: with the map at 0 and level 1, 0/6 + 1 = 1
        // matches, while level 3 with the map at -12 compares 3 with -1 and does not.
        if (level == this.map.transform.position.x / 6f + 1f)
        {
            this.isChongshi = true;
            Debug.Log("这里在判断是不是重试-over");
            this.Bbuld.gameObject.transform.Rotate(new Vector3(0f, 0f, 0f));
        }
        else
        {
            this.isChongshi = false;
        }
        UnityEngine.Object.FindObjectOfType<SquareSkill>().ReturnTo();
        Debug.Log("Eend  代餐");
        Speen.Nowmove = false;
        // Shorter pulse than in End: 0.1 s each, with z going to 0.3.
        gameObject.transform.DOScale(new Vector3(0.23f, 0.23f, 0.3f), 0.1f).OnComplete(delegate
        {
            Debug.Log("这是第一个动画-over");
            this.Ared.gameObject.transform.Rotate(new Vector3(0f, 0f, 0f));
            this.gameObject.transform.DOScale(new Vector3(0.19f, 0.19f, 0.25f), 0.1f).OnComplete(delegate
            {
                this.DecideLevel(level);
                this.Ared.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0f;
                this.Bbuld.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0f;
                this.Ared.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.1f);
                this.Bbuld.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.1f);
                // FreezeAll also locks position, so physics does not move the pieces; they move
                // only through the DOMove tweens started in DecideLevel(level), until relieve sets
                // the constraints to None.
                this.Bbuld.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
                this.Ared.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
                // Resting x for the requested level: level 3 gives -12, the x at which querylevel
                // returns 3.
                this.TransX = level * -6f + 6f;
                // After the zoom-out, the chain takes one of three exits: retry, map already in
                // place, or map tween.
                Camera.main.DOOrthoSize(1.5f, 0.8f).OnComplete(delegate
                {
                    // Sets triggers again whatever DecideLevel(level) chose from isOver; each exit
                    // below turns them back off.
                    this.Ared.GetComponent<BoxCollider2D>().isTrigger = true;
                    this.Bbuld.GetComponent<BoxCollider2D>().isTrigger = true;
                    // Retry exit: the pieces are restored where they are without moving the map.
                    // Gravity is set to 1 here, and relieve raises it to 1.01 0.8 s later.
                    if (this.isChongshi)
                    {
                        Debug.Log("如果是重试则执行这个-over");
                        this.Ared.gameObject.transform.Rotate(new Vector3(0f, 0f, 0f));
                        this.Bbuld.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.01f);
                        this.Bbuld.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                        Debug.Log("死亡执行这个吗？-over");
                        this.Ared.GetComponent<BoxCollider2D>().isTrigger = false;
                        this.Bbuld.GetComponent<BoxCollider2D>().isTrigger = false;
                        this.Ared.GetComponent<Rigidbody2D>().gravityScale = 1f;
                        this.Bbuld.GetComponent<Rigidbody2D>().gravityScale = 1f;
                        Contorl.suo = false;
                        Contorl.suo2 = false;
                        Speen.Nowmove = true;
                        Camera.main.DOOrthoSize(this.CameraMax, 0.6f);
                        UnityEngine.Object.FindObjectOfType<UIChange>().PlayState();
                        Contorl.isPass = false;
                        Invoke("relieve", 0.8f);
                        Speen.isend = false;
                        Debug.Log("这里是重试的代码");
                        return;
                    }
                    // Exact float comparison. For level 3 with the map at -12, the retry test
                    // failed, but the map already sits at TransX, so this exit restores the pieces
                    // without a tween. It also clears isOver and invokes truechup.
                    if (this.map.transform.position.x == this.TransX)
                    {
                        Debug.Log("死亡还是就是执行了这个？-over");
                        this.Ared.gameObject.transform.Rotate(new Vector3(0f, 0f, 0f));
                        this.Bbuld.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.01f);
                        this.Bbuld.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                        this.Ared.GetComponent<BoxCollider2D>().isTrigger = false;
                        this.Bbuld.GetComponent<BoxCollider2D>().isTrigger = false;
                        this.Ared.GetComponent<Rigidbody2D>().gravityScale = 1f;
                        this.Bbuld.GetComponent<Rigidbody2D>().gravityScale = 1f;
                        Contorl.suo = false;
                        Contorl.suo2 = false;
                        Speen.Nowmove = true;
                        Camera.main.DOOrthoSize(this.CameraMax, 0.6f);
                        UnityEngine.Object.FindObjectOfType<UIChange>().PlayState();
                        Contorl.isPass = false;
                        this.isOver = false;
                        Invoke("relieve", 0.8f);
                        Invoke("truechup", 0.8f);
                        Contorl.suo2 = false;
                        return;
                    }
                    // Otherwise the map slides to TransX over 0.8 s and the same restore runs on
                    // arrival; isend was already cleared when the zoom began.
                    this.map.transform.DOMove(new Vector3(this.TransX, 0.21f, 0f), 0.8f, false).OnComplete(delegate
                    {
                        this.Ared.gameObject.transform.Rotate(new Vector3(0f, 0f, 0f));
                        this.Bbuld.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.01f);
                        this.Bbuld.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                        Debug.Log("难道死亡执行这个吗？-over");
                        this.Ared.GetComponent<BoxCollider2D>().isTrigger = false;
                        this.Bbuld.GetComponent<BoxCollider2D>().isTrigger = false;
                        MonoBehaviour.print("执行死亡测试了");
                        this.Ared.GetComponent<Rigidbody2D>().gravityScale = 1f;
                        this.Bbuld.GetComponent<Rigidbody2D>().gravityScale = 1f;
                        Debug.Log("这个动画执行了几遍呢");
                        Contorl.suo = false;
                        Speen.Nowmove = true;
                        Camera.main.DOOrthoSize(this.CameraMax, 0.6f);
                        UnityEngine.Object.FindObjectOfType<UIChange>().PlayState();
                        this.isOver = false;
                        Contorl.isPass = false;
                        Invoke("relieve", 0.8f);
                        Contorl.suo2 = false;
                    });
                });
                // Cleared when the zoom-out starts, before whichever exit runs.
                Speen.isend = false;
            });
        });
    }

    /// <summary>
    /// Variant of End(int) with 0.2 s pulses, no camera zoom and a direct 0.7 s map move. It has no
    /// level-8 reset, no mapping of 0 to 10, and does not touch TenAnim.TenAnimEnd.
    /// </summary>
    public void End2(int level)
    {
        this.goin.SetActive(false);
        if (level == 6)
        {
            UnityEngine.Object.FindObjectOfType<Stone>().Huanyuan();
        }
        if (level == 5)
        {
            UnityEngine.Object.FindObjectOfType<firstCeng>().Huanyuan();
        }
        if (level == 4)
        {
            UnityEngine.Object.FindObjectOfType<Shuangchufa>().Huanyuan();
        }
        if (level == this.map.transform.position.x / 6f + 1f)
        {
            this.isChongshi = true;
            this.Bbuld.gameObject.transform.Rotate(new Vector3(0f, 0f, 0f));
        }
        else
        {
            this.isChongshi = false;
        }
        UnityEngine.Object.FindObjectOfType<SquareSkill>().ReturnTo();
        Speen.Nowmove = false;
        gameObject.transform.DOScale(new Vector3(0.23f, 0.23f, 0.3f), 0.2f).OnComplete(delegate
        {
            this.Ared.gameObject.transform.Rotate(new Vector3(0f, 0f, 0f));
            this.gameObject.transform.DOScale(new Vector3(0.19f, 0.19f, 0.25f), 0.2f).OnComplete(delegate
            {
                this.DecideLevel(level);
                this.Ared.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0f;
                this.Bbuld.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0f;
                this.Ared.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.1f);
                this.Bbuld.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.1f);
                this.Bbuld.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
                this.Ared.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
                this.TransX = level * -6f + 6f;
                // On arrival the constraints are released right here and goin is shown, so the
                // pieces fall under gravity 1 at once.
                this.map.transform.DOMove(new Vector3(this.TransX, 0.21f, 0f), 0.7f, false).OnComplete(delegate
                {
                    this.Bbuld.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                    this.Ared.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                    this.Ared.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                    this.Bbuld.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                    this.Ared.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
                    this.Bbuld.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
                    this.goin.SetActive(true);
                    // Control is handed back (Nowmove true, camera to CameraMax, relieve after 0.8
                    // s) only when cygfTest.isdoOn is set, and the flag is cleared. Without it,
                    // Nowmove stays false and goin stays active.
                    if (UnityEngine.Object.FindObjectOfType<cygfTest>().isdoOn)
                    {
                        UnityEngine.Object.FindObjectOfType<cygfTest>().isdoOn = false;
                        MonoBehaviour.print("执行这个特殊方法了");
                        this.Ared.gameObject.transform.Rotate(new Vector3(0f, 0f, 0f));
                        this.Bbuld.gameObject.transform.DORotate(new Vector3(0f, 0f, 0f), 0.01f);
                        this.Bbuld.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                        this.Ared.GetComponent<BoxCollider2D>().isTrigger = false;
                        this.Bbuld.GetComponent<BoxCollider2D>().isTrigger = false;
                        this.Ared.GetComponent<Rigidbody2D>().gravityScale = 1f;
                        this.Bbuld.GetComponent<Rigidbody2D>().gravityScale = 1f;
                        Debug.Log("这个动画执行了几遍呢");
                        Contorl.suo = false;
                        Speen.Nowmove = true;
                        Camera.main.DOOrthoSize(this.CameraMax, 0.6f);
                        UnityEngine.Object.FindObjectOfType<UIChange>().PlayState();
                        this.isOver = false;
                        Invoke("relieve", 0.8f);
                        Contorl.suo2 = false;
                    }
                });
                Speen.isend = false;
            });
        });
    }

    /// <summary>
    /// Called through Invoke by its name 0.8 s after each restore, so renaming it breaks those
    /// calls. It releases all constraints, sets gravity a little above 1, switches the UI back to
    /// menu state, hides goin, then picks help text from querylevel.
    /// </summary>
    public void relieve()
    {
        this.Ared.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        this.Bbuld.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        this.Ared.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1.01f;
        this.Bbuld.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1.01f;
        UnityEngine.Object.FindObjectOfType<MenuScene>().TrueScreen();
        Debug.Log("这个应该都执行的啊");
        Contorl.isPass = false;
        OnButtonPressed.isPass = false;
        UnityEngine.Object.FindObjectOfType<MenuScene>().isStat = true;
        UnityEngine.Object.FindObjectOfType<UIChange>().MenuState();
        this.goin.SetActive(false);
        // Help appears only when querylevel returns exactly 1 or 2, that is, the map resting at x
        // 0 or -6. A map still mid-tween gives a fraction and the help is hidden.
        if (this.querylevel() == 1f)
        {
            UnityEngine.Object.FindObjectOfType<TextHelp>().oneHelp();
            return;
        }
        if (this.querylevel() == 2f)
        {
            UnityEngine.Object.FindObjectOfType<TextHelp>().twoHelp();
            return;
        }
        UnityEngine.Object.FindObjectOfType<TextHelp>().HideHelp();
    }

    /// <summary>
    /// |x/6| + 1: x = -18 gives 4. Because of Abs, x = 18 also gives 4, and a non-multiple of 6
    /// gives a fraction.
    /// </summary>
    public float querylevel()
    {
        return Math.Abs(this.map.transform.position.x / 6f) + 1f;
    }

    /// <summary>
    /// Recomputes level, makes the colliders triggers, and chooses spots for level + 1 by exact
    /// double equality, so only a map resting on a multiple of 6 hits a numbered case. For example,
    /// x = -7 gives level 2.1666… and next level 3.1666…, which falls to the default spots. Returns
    /// the current level, not the next one.
    /// </summary>
    public double DecideLevel()
    {
        this.level = Math.Abs(this.map.transform.position.x / 6f) + 1f;
        this.Ared.GetComponent<BoxCollider2D>().isTrigger = true;
        this.Bbuld.GetComponent<BoxCollider2D>().isTrigger = true;
        double nextLevel = this.level + 1.0;
        Vector3 redPos;
        Vector3 bluePos;
        if (nextLevel == 1.0)
        {
            redPos = new Vector3(-0.67f, -0.116f, 0f);
            bluePos = new Vector3(1.3f, -0.116f, 0f);
            this.RedandBulePostion(redPos, bluePos);
            Debug.Log("第二关");
        }
        else if (nextLevel == 2.0)
        {
            redPos = new Vector3(-0.67f, -0.116f, 0f);
            bluePos = new Vector3(1.3f, -0.116f, 0f);
            this.RedandBulePostion(redPos, bluePos);
            Debug.Log("第er关");
        }
        else if (nextLevel == 3.0)
        {
            redPos = new Vector3(-1.516f, -0.167f, 0f);
            bluePos = new Vector3(1.427f, -0.154f, 0f);
            this.RedandBulePostion(redPos, bluePos);
            Debug.Log("第三关");
        }
        else if (nextLevel == 4.0)
        {
            redPos = new Vector3(-1.02f, -0.131f, 0f);
            bluePos = new Vector3(0.843f, -0.362f, 0f);
            this.RedandBulePostion(redPos, bluePos);
            // CameraMax changes only for next levels 4 and 7; other cases keep the value it last
            // held, unlike DecideLevel(int), which resets it to 1.11 first.
            this.CameraMax = 1.16f;
        }
        else if (nextLevel == 5.0)
        {
            redPos = new Vector3(-0.749f, -0.781f, 0f);
            bluePos = new Vector3(0.745f, -0.769f, 0f);
            this.RedandBulePostion(redPos, bluePos);
        }
        else if (nextLevel == 6.0)
        {
            redPos = new Vector3(-1.02f, -0.05f, 0f);
            bluePos = new Vector3(0.4f, 0.15f, 0f);
            this.RedandBulePostion(redPos, bluePos);
        }
        else if (nextLevel == 7.0)
        {
            redPos = new Vector3(-1.005f, -0.473f, 0f);
            bluePos = new Vector3(1.32f, -0.51f, 0f);
            this.RedandBulePostion(redPos, bluePos);
            this.CameraMax = 1.15f;
        }
        else if (nextLevel == 8.0)
        {
            redPos = new Vector3(-1.831f, 0.071f, 0f);
            bluePos = new Vector3(1.86f, 0.09f, 0f);
            this.RedandBulePostion(redPos, bluePos);
        }
        else if (nextLevel == 9.0)
        {
            redPos = new Vector3(-0.875f, 0.832f, 0f);
            bluePos = new Vector3(0.766f, 0.858f, 0f);
            this.RedandBulePostion(redPos, bluePos);
        }
        else if (nextLevel == 10.0)
        {
            if (GameObject.Find("第十关") == null)
            {
                TenBox.isTenAnim = true;
            }
            if (GameObject.Find("第十关"))
            {
                Debug.Log("不是执行这个吗");
                Invoke("yc", 2.5f);
            }
            Debug.Log("第十关过场触发");
            redPos = new Vector3(-0.2f, 0.196f, 0f);
            bluePos = new Vector3(0.2f, 0.204f, 0f);
            this.RedandBulePostion(redPos, bluePos);
        }
        else if (nextLevel == 11.0)
        {
            Debug.Log("再次碰撞了啊");
        }
        else
        {
            redPos = new Vector3(-0.76f, -0.116f, 0f);
            bluePos = new Vector3(0.67f, -0.116f, 0f);
            this.RedandBulePostion(redPos, bluePos);
            Debug.Log("其他关");
        }
        return this.level;
    }

    /// <summary>
    /// Invoked by name from DecideLevel; depends on the tenCtrl found in Awake and on its tenBox
    /// field being set.
    /// </summary>
    public void yc()
    {
        this.tenCtrl.tenBox.ZhongAnim();
    }

    /// <summary>
    /// Places the pieces for the given level itself, not level + 1. Spots for 2–10 equal
    /// DecideLevel's table for the same next level, while level 1 has its own. isOver decides
    /// whether the colliders start solid or as triggers.
    /// </summary>
    public void DecideLevel(int level)
    {
        if (this.isOver)
        {
            this.Ared.GetComponent<BoxCollider2D>().isTrigger = false;
            this.Bbuld.GetComponent<BoxCollider2D>().isTrigger = false;
        }
        else
        {
            this.Ared.GetComponent<BoxCollider2D>().isTrigger = true;
            this.Bbuld.GetComponent<BoxCollider2D>().isTrigger = true;
        }
        // Reset before the switch so that only levels 4 and 7 change it; the restore steps in
        // End(int) and End2 zoom to this value.
        this.CameraMax = 1.11f;
        Vector3 redPos;
        Vector3 bluePos;
        switch (level)
        {
            // Any level outside 1–10 returns after the collider and camera setup without moving
            // the pieces.
            default:
                return;
            case 1:
                redPos = new Vector3(-1.23f, -0.011f, 0f);
                bluePos = new Vector3(1.18f, -0.011f, 0f);
                this.RedandBulePostion(redPos, bluePos);
                return;
            case 2:
                redPos = new Vector3(-0.67f, -0.116f, 0f);
                bluePos = new Vector3(1.3f, -0.116f, 0f);
                this.RedandBulePostion(redPos, bluePos);
                return;
            case 3:
                redPos = new Vector3(-1.516f, -0.167f, 0f);
                bluePos = new Vector3(1.427f, -0.154f, 0f);
                this.RedandBulePostion(redPos, bluePos);
                Debug.Log("第三关");
                return;
            case 4:
                redPos = new Vector3(-1.02f, -0.131f, 0f);
                bluePos = new Vector3(0.843f, -0.362f, 0f);
                this.RedandBulePostion(redPos, bluePos);
                this.CameraMax = 1.16f;
                return;
            case 5:
                redPos = new Vector3(-0.749f, -0.781f, 0f);
                bluePos = new Vector3(0.745f, -0.769f, 0f);
                this.RedandBulePostion(redPos, bluePos);
                return;
            case 6:
                redPos = new Vector3(-1.02f, -0.05f, 0f);
                bluePos = new Vector3(0.4f, 0.15f, 0f);
                this.RedandBulePostion(redPos, bluePos);
                return;
            case 7:
                redPos = new Vector3(-1.005f, -0.473f, 0f);
                bluePos = new Vector3(1.32f, -0.51f, 0f);
                this.RedandBulePostion(redPos, bluePos);
                this.CameraMax = 1.15f;
                return;
            case 8:
                redPos = new Vector3(-1.831f, 0.071f, 0f);
                bluePos = new Vector3(1.86f, 0.09f, 0f);
                this.RedandBulePostion(redPos, bluePos);
                return;
            case 9:
                redPos = new Vector3(-0.875f, 0.832f, 0f);
                bluePos = new Vector3(0.766f, 0.858f, 0f);
                this.RedandBulePostion(redPos, bluePos);
                return;
            case 10:
                Debug.Log("第十关过场触发");
                redPos = new Vector3(-0.2f, 0.196f, 0f);
                bluePos = new Vector3(0.2f, 0.204f, 0f);
                // Unlike DecideLevel(), level 10 here always sets TenBox.isTenAnim and never
                // schedules yc.
                TenBox.isTenAnim = true;
                this.RedandBulePostion(redPos, bluePos);
                return;
        }
    }

    /// <summary>
    /// Ignored only when both static locks suo1 and suo2 are set; either one alone still lets it
    /// run. Each entering collider tagged Box adds 45° to the current z over 0.2 s: from 90 the
    /// target is 135.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (Speen.suo1 && Speen.suo2)
        {
            return;
        }
        if(collision.tag == "Box"){
            this.gameObject.transform.DORotate(new Vector3(0f, 0f, this.gameObject.transform.eulerAngles.z + 45f), 0.2f);
        }
        
    }

    /// <summary>
    /// Classifies each piece's Inspector-style z angle as aligned (near 0, ±90 or ±180) or not, and
    /// stores the result in instance and static flags. The aligned test runs second, so it wins
    /// where ranges overlap: red z = 88 lies in both (2, 89.3) and (87, 93) and ends up true.
    /// Angles in neither set leave the flags as they were, for example red z = 2 exactly.
    /// </summary>
    public void CheckFKHorStat()
    {
        Vector3 redRotation = this.GetInspectorRotationValueMethod(this.Ared.transform);
        Vector3 blueRotation = this.GetInspectorRotationValueMethod(this.Bbuld.transform);
        if (0f <= redRotation.z && redRotation.z <= 180f)
        {
            Debug.Log("Red 正 90到180");
            if (2f < redRotation.z && redRotation.z < 89.3f || 90.3f < redRotation.z && redRotation.z < 179.3f)
            {
                Debug.Log(" REd不行不符合");
                this.XsRedHor = false;
                Speen.RedHorStat = false;
            }
            if (2f > redRotation.z && redRotation.z > -2f || 93f > redRotation.z && redRotation.z > 87f || 183f > redRotation.z && redRotation.z > 177f)
            {
                Debug.Log(" REd 行  符合");
                this.XsRedHor = true;
                Speen.RedHorStat = true;
            }
        }
        else
        {
            Debug.Log("Red 反向 -90到-180");
            if (-2f > redRotation.z && redRotation.z > -89.3f || -92.3f > redRotation.z && redRotation.z > -177f)
            {
                Debug.Log("REd  反向 不行不符合");
                this.XsRedHor = false;
                Speen.RedHorStat = false;
            }
            if (-177f > redRotation.z && redRotation.z > -182f || -93.3f < redRotation.z && redRotation.z < -86f || 4f > redRotation.z && redRotation.z > -4f)
            {
                Debug.Log("REd  反向 行符合");
                this.XsRedHor = true;
                Speen.RedHorStat = true;
            }
        }
        // Blue uses slightly different bounds: blue z = 3 is neither aligned nor unaligned,
        // because the unaligned range starts above 4, so the flags keep their value.
        if (0f <= blueRotation.z && blueRotation.z <= 180f)
        {
            Debug.Log("LAn 正 90到180");
            if (4f < blueRotation.z && blueRotation.z < 89.3f || 90.3f < blueRotation.z && blueRotation.z < 177f)
            {
                Debug.Log(" Lan不行不符合");
                this.XsLanHor = false;
                Speen.LanHorStat = false;
            }
            if (2f > blueRotation.z && blueRotation.z > -2f || 93.3f > blueRotation.z && blueRotation.z > 86f || 183f > blueRotation.z && blueRotation.z > 177f)
            {
                Debug.Log(" Lan 行  符合");
                this.XsLanHor = true;
                Speen.LanHorStat = true;
                return;
            }
        }
        else
        {
            Debug.Log("Lan 反向 -90到-180");
            if (-2f > blueRotation.z && blueRotation.z > -89.3f || -92.3f > blueRotation.z && blueRotation.z > -179.3f)
            {
                Debug.Log("Lan  反向 不行不符合");
                this.XsLanHor = false;
                Speen.LanHorStat = false;
            }
            if (-182f < blueRotation.z && blueRotation.z < -177f || -93.3f < blueRotation.z && blueRotation.z < -86f || 4f > blueRotation.z && blueRotation.z > -4f)
            {
                Debug.Log("Lan 反向 行符合");
                this.XsLanHor = true;
                Speen.LanHorStat = true;
            }
        }
    }

    /// <summary>
    /// Reads the local Euler angles as the Inspector shows them, which, unlike eulerAngles, are not
    /// wrapped into 0–360. It calls the Transform's non-public rotationOrder property and
    /// GetLocalEulerAngles method through reflection; if either is not found, the call on the null
    /// result throws. The returned Vector3 becomes text such as "(0.0, 90.0, 0.0)", so precision is
    /// limited to the digits ToString prints.
    /// </summary>
    public Vector3 GetInspectorRotationValueMethod(Transform transform)
    {
        Type type = transform.GetType();
        object rotationOrder = type.GetProperty("rotationOrder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(transform, null);
        string text = type.GetMethod("GetLocalEulerAngles", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(transform, new object[]
        {
            rotationOrder
        }).ToString().Remove(0, 1);
        // After the parentheses are stripped, the text splits into three parts; float.Parse's
        // default number style accepts the space that follows each comma.
        string[] components = text.Remove(text.Length - 1, 1).Split(new char[]
        {
            ','
        });
        // The text uses the invariant number format, whatever the current culture.
        return new Vector3(float.Parse(components[0], CultureInfo.InvariantCulture)
, float.Parse(components[1], CultureInfo.InvariantCulture)
, float.Parse(components[2], CultureInfo.InvariantCulture)
);
    }

    /// <summary>
    /// The two pieces every transition moves, rotates and switches between trigger and physics
    /// states; each needs a Rigidbody2D and a BoxCollider2D.
    /// </summary>
    public GameObject Ared;

    public GameObject Bbuld;

    private bool Guding;

    /// <summary>
    /// Recomputed before each move: current x minus 6 in End, level * -6 + 6 in End(int) and End2.
    /// </summary>
    [Header("每次整个地图平移的长度")]
    public float TransX;

    public Camera camera;

    /// <summary>
    /// Its x is the level state: level n rests at x = -(n - 1) * 6.
    /// </summary>
    public GameObject map;

    public Text x2;

    public TenCtrl tenCtrl;

    /// <summary>
    /// Read by DecideLevel(int) to choose solid or trigger colliders; End(int) and End2 clear it
    /// once the pieces are released.
    /// </summary>
    public bool isOver;

    public Save save;

    /// <summary>
    /// Hidden at the start of each End variant and in relieve; shown only by End2 on arrival.
    /// </summary>
    public GameObject goin;

    public bool CharapeEnd;

    /// <summary>
    /// Set by the retry test in End(int) and End2; only End(int)'s zoom callback reads it.
    /// </summary>
    public bool isChongshi;

    /// <summary>
    /// Ortho size the camera returns to after End(int) and End2; both DecideLevel methods update
    /// it.
    /// </summary>
    public float CameraMax;

    /// <summary>
    /// A double holding |x/6| + 1, which can be fractional; the code compares it with exact
    /// equality.
    /// </summary>
    public double level;

    public static bool suo1 = false;

    public static bool suo2 = false;

    /// <summary>
    /// Static results of CheckFKHorStat, shared by all instances; XsRedHor and XsLanHor keep the
    /// same values per instance.
    /// </summary>
    public static bool RedHorStat = false;

    public static bool LanHorStat = false;

    public bool XsRedHor;

    public float RedXz;

    public float LanXz;

    public bool XsLanHor;

    /// <summary>
    /// Cleared by every End variant once its second scale step finishes.
    /// </summary>
    public static bool isend = false;

    public float speed = 1f;

    /// <summary>
    /// False from the start of a transition until its pieces are released; End2 sets it back only
    /// when cygfTest.isdoOn was set.
    /// </summary>
    public static bool Nowmove = true;
}
