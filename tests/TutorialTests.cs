/*
 * Exercises the two-stage tutorial scene. Stage one is narrated by JC_TextControl: holding the
 * left and right controls advances its lines until the blocks meet. In stage two, run by
 * JC_ControlTextTwoStatge, the JC zone counts contacts and the dashed line ends the tutorial by
 * loading Charep1. Side paths are also covered: falling, swapping with W or with both buttons, and
 * contact counting before stage two. Tutorial builds the scene for each test, and Hold presses a
 * control for a span of frame time. Narration lines are short markers such as w3 or t6, so the
 * asserts can tell which line is showing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : SceneTest
{
    /// <summary>
    /// One shared event object is passed to every press and release.
    /// </summary>
    static readonly PointerEventData P = new PointerEventData();
    GameObject red, blue, left, right, dang0, xuxian;
    Text text;

    /// <summary>
    /// Makes a sprite with any extra components, then places it at (x, 0, 0).
    /// </summary>
    static GameObject Sprite(string name, float x = 0, params System.Type[] more)
    {
        GameObject g = Make(name, typeof(SpriteRenderer));
        foreach (System.Type t in more) g.AddComponent(t);
        g.transform.position = new Vector3(x, 0, 0);
        return g;
    }

    /// <summary>
    /// A block tagged Box with a body, a collider and JC_Control. isred marks which of the two
    /// blocks it is.
    /// </summary>
    JC_Control Box(string name, bool isred, float x)
    {
        GameObject g = Sprite(name, x, typeof(Rigidbody2D), typeof(BoxCollider2D));
        g.tag = "Box";
        JC_Control c = g.AddComponent<JC_Control>();
        c.isred = isred;
        return c;
    }

    /// <summary>
    /// A control with an Image child named after it plus "Image", and a JC_OnbuttonP wired to both
    /// blocks at move speed 3.
    /// </summary>
    GameObject Button(string name)
    {
        GameObject g = Make(name);
        Make(name + "Image", typeof(Image)).transform.SetParent(g.transform);
        JC_OnbuttonP b = g.AddComponent<JC_OnbuttonP>();
        b.Ared = red;
        b.Bbuld = blue;
        b.moveSpeed = 3;
        return g;
    }

    // The tutorial scene: both blocks, the left/right controls, both narrators; stage 1's only with narration.
    void Tutorial(bool narration)
    {
        // Red starts at x -5 and blue at x 5. Both controllers get both blocks' transforms.
        JC_Control r = Box("Red", true, -5), b = Box("Lan", false, 5);
        red = r.gameObject;
        blue = b.gameObject;
        r.RedBox = b.RedBox = red.transform;
        r.LanBox = b.LanBox = blue.transform;
        left = Button("left");
        right = Button("right");
        text = Make("wenben", typeof(Text)).GetComponent<Text>();
        Add<JC_ChuPingControl>("ChuPing", c => { c.zuo = left; c.you = right; });
        Add<AnimyanChu_JC>("AnimyanChu", a =>
        {
            a.zuo = left; a.you = right;
            a.zuoShou = Make("zuoShou", typeof(Image)); a.youShou = Make("youShou", typeof(Image));
        });
        GameObject map = Sprite("Map"), dangban = Sprite("dangban");
        dang0 = Sprite("dang0");
        xuxian = Sprite("xuxiank", -3, typeof(BoxCollider2D), typeof(JC_xuxian));
        xuxian.GetComponent<BoxCollider2D>().isTrigger = true;
        // The dashed line is a trigger at (-3, 1.75). It stays hidden until stage two shows it.
        xuxian.transform.position = new Vector3(-3, 1.75f, 0);
        xuxian.SetActive(false);
        Add<JC_ControlTextTwoStatge>("TwoStage", t =>
        {
            t.wenben = text; t.RedBox = red; t.LanBox = blue; t.Map = map; t.dangban = dangban;
            t.dang0 = dang0; t.dang1 = Sprite("dang1"); t.dang2 = Sprite("dang2"); t.chang = Sprite("chang"); t.xuxiank = xuxian;
            t.wen0 = "t0"; t.wen1 = "t1"; t.wen2 = "t2"; t.wen3 = "t3"; t.wen4 = "t4";
            t.wen5 = "t5"; t.wen6 = "t6"; t.wen7 = "t7"; t.wen8 = "t8"; t.wen9 = "t9";
        });
        // The stage two controller is always present. The stage one narrator is added only when
        // narration is requested.
        if (!narration) return;
        Add<JC_TextControl>("TextControl", t =>
        {
            t.wenben = text; t.textSpeed = 0.5f; t.RedBox = red; t.LanBox = blue; t.Map = map; t.dangban = dangban;
            t.dangA = Sprite("dangA"); t.dangB = Sprite("dangB"); t.dangC = Sprite("dangC");
            t.wen0 = "w0"; t.wen1 = "w1"; t.wen2 = "w2"; t.wen3 = "w3";
            t.wen4 = "w4"; t.wen5 = "w5"; t.wen6 = "w6"; t.wen7 = "w7";
        });
    }

    /// <summary>
    /// Presses the control, lets the given seconds pass, then releases it, so the press spans that
    /// much frame time.
    /// </summary>
    void Hold(GameObject button, float seconds)
    {
        button.GetComponent<JC_OnbuttonP>().OnPointerDown(P);
        Run(seconds);
        button.GetComponent<JC_OnbuttonP>().OnPointerUp(P);
    }

    [Fact]
    public void StageOneNarratesThroughTheMovesAndTheMeetingIntoStageTwo()
    {
        Tutorial(true);
        // After ten seconds of narration, only the left control is offered.
        Run(10);
        Assert.True(left.activeSelf);
        Assert.False(right.activeSelf);

        // A one-second left hold moves the narration to w3 and swaps which control is shown.
        Hold(left, 1);
        Assert.Equal("w3", text.text);
        Assert.True(right.activeSelf);
        Assert.False(left.activeSelf);

        Hold(right, 1.5f);
        Run(10);
        Assert.Equal("w6", text.text);
        Assert.True(left.activeSelf && right.activeSelf);
        // By w6 both controls are shown and red stands at (-7, 2.69).
        Assert.Equal(new Vector3(-7, 2.69f, 0), red.transform.position);

        // Holding right for 2.5 s, then waiting 2.5 s, brings the blocks together. TowStart is
        // set, both controls hide and red rests at (-5.75, 1.75).
        Hold(right, 2.5f);
        Run(2.5f);
        Assert.True(JC_ControlTextTwoStatge.TowStart);
        Assert.False(left.activeSelf || right.activeSelf);
        Assert.Equal(new Vector3(-5.75f, 1.75f, 0), red.transform.position);
        Assert.Empty(errors);
    }

    [Fact]
    public void AFallRestartsTheStageInPlace()
    {
        Tutorial(true);
        Run(10);
        Hold(left, 1);
        Hold(right, 1.5f);
        Run(10);
        // Putting blue at y -1.5 counts as a fall, and on the next frame both controls are hidden.
        blue.transform.position = new Vector3(7, -1.5f, 0);
        UnityHost.Frame();
        Assert.False(left.activeSelf || right.activeSelf);

        // Within 1.1 s the blocks are back at (-7, 2.69) and (7, 2.69) and the controls return, so
        // the meeting can still be completed.
        Run(1.1f);
        Assert.Equal(new Vector3(-7, 2.69f, 0), red.transform.position);
        Assert.Equal(new Vector3(7, 2.69f, 0), blue.transform.position);
        Assert.True(left.activeSelf && right.activeSelf);
        Hold(right, 2.5f);
        Run(2.5f);
        Assert.True(JC_ControlTextTwoStatge.TowStart);
        Assert.Empty(errors);
    }

    [Fact]
    public void StageTwoCountsTheContactReachesTheDashedLineAndLoadsCharep1()
    {
        Tutorial(false);
        GameObject zone = Make("JC", typeof(BoxCollider2D), typeof(JC));
        zone.GetComponent<BoxCollider2D>().isTrigger = true;
        // The JC contact zone is a trigger at (-7.5, 1.75).
        zone.transform.position = new Vector3(-7.5f, 1.75f, 0);
        UnityHost.Frame();

        // Stage two is started directly, without stage one's narration.
        Object.FindObjectOfType<JC_ControlTextTwoStatge>().StartTwoOpen();
        Run(13);
        Assert.Equal("t3", text.text);
        // Blue is dropped below the ledge. 1.2 s later it stands at (5.75, 1.75) and both controls
        // are back.
        blue.transform.position = new Vector3(5.75f, -1.5f, 0);
        Run(1.2f);
        Assert.Equal(new Vector3(5.75f, 1.75f, 0), blue.transform.position);
        Assert.True(left.activeSelf && right.activeSelf);

        // A half-second left hold leads to one counted contact. Eleven seconds later the line is
        // t6, dang0 is gone, and the dashed line and right control are showing.
        Hold(left, 0.5f);
        Run(11);
        Assert.Equal(1, JC.jiaohuNum);
        Assert.Equal("t6", text.text);
        Assert.False(dang0.activeSelf);
        Assert.True(xuxian.activeSelf && right.activeSelf);

        Hold(right, 2);
        // isEnd is already set when the right hold is released. Seven more seconds reach t9 and
        // load Charep1.
        Assert.True(JC_ControlTextTwoStatge.isEnd);
        Run(7);
        Assert.Equal("t9", text.text);
        Assert.Equal("Charep1", SceneManager.GetActiveScene().name);
        Assert.Empty(errors);
    }

    [Fact]
    public void ContactCounterCountsBoxesOnlyOnceStageTwoHasStarted()
    {
        // This test has no tutorial scene, only the JC zone and two bare bodies, one tagged Box,
        // parked at x 5.
        Make("JC", typeof(BoxCollider2D), typeof(JC)).GetComponent<BoxCollider2D>().isTrigger = true;
        GameObject box = Make("Red", typeof(Rigidbody2D), typeof(BoxCollider2D)), other = Make("Other", typeof(Rigidbody2D), typeof(BoxCollider2D));
        box.tag = "Box";
        Vector3 away = new Vector3(5, 0, 0);
        box.transform.position = other.transform.position = away;
        UnityHost.Frame();

        // Before TowStart is set, the box overlapping the zone is not counted.
        box.transform.position = Vector3.zero;
        Run(0.1f);
        Assert.Equal(0, JC.jiaohuNum);

        // The box is moved away and a frame is stepped first, so the next overlap is a fresh entry
        // rather than a continuing one.
        box.transform.position = away;
        UnityHost.Frame();
        JC_ControlTextTwoStatge.TowStart = true;
        // With TowStart set, both bodies enter together and the count is 1, so only the Box-tagged
        // one counts.
        box.transform.position = other.transform.position = Vector3.zero;
        Run(0.1f);
        Assert.Equal(1, JC.jiaohuNum);
    }

    [Fact]
    public void SwapTradesTheBlocksFromWAndFromBothButtons()
    {
        Tutorial(false);
        UnityHost.Frame();

        // W is held for exactly one frame, so the swap is triggered once.
        UnityHost.SetKey(KeyCode.W, true);
        UnityHost.Frame();
        UnityHost.SetKey(KeyCode.W, false);
        Assert.False(left.activeSelf || right.activeSelf);
        // After 4.5 s the blocks have traded x positions. Red is under gravity 1, blue's collider
        // is solid again and isW is cleared.
        Run(4.5f);
        Assert.Equal(5f, red.transform.position.x, 3);
        Assert.Equal(-5f, blue.transform.position.x, 3);
        Assert.Equal(1f, red.GetComponent<Rigidbody2D>().gravityScale);
        Assert.False(blue.GetComponent<BoxCollider2D>().isTrigger || JC_Control.isW);
        Assert.True(left.activeSelf && right.activeSelf);

        red.GetComponent<JC_Control>().enabled = false; // the blue controller is found first
        // Pressing both controls without releasing them also starts a swap, which returns the
        // blocks to their first sides.
        left.GetComponent<JC_OnbuttonP>().OnPointerDown(P);
        right.GetComponent<JC_OnbuttonP>().OnPointerDown(P);
        Run(4.5f);
        Assert.Equal(-5f, red.transform.position.x, 3);
        Assert.Equal(5f, blue.transform.position.x, 3);
        Assert.NotNull(blue.GetComponent<Rigidbody2D>());
        Assert.True(left.activeSelf && right.activeSelf);
        Assert.Empty(errors);
    }

    [Fact]
    public void FallBelowMinusOneIsHandledOnce()
    {
        Tutorial(false);
        UnityHost.Frame();

        // Blue at y -1.5 is below -1. One frame later both pass flags are set, the controls hide
        // and red's body is frozen in rotation.
        blue.transform.position = new Vector3(5, -1.5f, 0);
        UnityHost.Frame();
        Assert.False(left.activeSelf || right.activeSelf);
        Assert.True(JC_Control.isPass && OnButtonPressed.isPass);
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation, red.GetComponent<Rigidbody2D>().constraints);

        // Shown again while the block still lies below -1: the fall is not handled a second time.
        Object.FindObjectOfType<JC_ChuPingControl>().TrueChuping();
        // Half a second is long enough for the controls to have been hidden again if the fall were
        // handled twice.
        Run(0.5f);
        Assert.True(left.activeSelf && right.activeSelf);
        Assert.Empty(errors);
    }
}
