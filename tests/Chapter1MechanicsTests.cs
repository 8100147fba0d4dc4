/*
 * Tests Chapter 1's level mechanics on small scenes built from Make and Add, driven frame by frame
 * through UnityHost. The static helpers place blocks and level pieces at known coordinates. Moving
 * a block with Put therefore runs one frame in which its contact with a piece happens. The tests
 * then assert velocities, collider trigger flags, positions, parents and active states. Chapter
 * assembles the objects that Speen.End looks up, so the tests that call End build it first. Each
 * test ends by asserting that the shared errors list is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Chapter 1's mechanics, each started by a block's contact, a ray or a timer.</summary>
public class Chapter1MechanicsTests : SceneTest
{
    // A block as the scene has it: tagged "Box", Rigidbody2D and BoxCollider2D, 0.2 units wide.
    static GameObject Block(string name, float x, float y = 0.2f)
    {
        // Each block has its own Rigidbody2D, so moving it and running a frame is enough to raise
        // the contacts the mechanics react to.
        GameObject b = Make(name, typeof(Rigidbody2D), typeof(BoxCollider2D));
        b.tag = "Box";
        // With the default 1 x 1 BoxCollider2D, scale 0.2 makes the block 0.2 square; at the
        // default y of 0.2 it spans y 0.1 to 0.3.
        b.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        b.transform.position = new Vector3(x, y, 0);
        return b;
    }

    // A level piece 1 x 0.2 at (x, 0) with a BoxCollider2D; a block put at (x, 0.2) touches it.
    static GameObject Piece(string name, float x, bool trigger, params System.Type[] parts)
    {
        GameObject p = Make(name, parts);
        // The trigger flag picks the kind of contact the piece gets: switches, portals and steps
        // are passed true, pads and other solid pieces false.
        p.AddComponent<BoxCollider2D>().isTrigger = trigger;
        p.transform.position = new Vector3(x, 0, 0);
        // Scale 1 x 0.2 at y 0 spans x-0.5 to x+0.5 and y -0.1 to 0.1, so a block at y 0.2 meets
        // the top edge at y 0.1 anywhere over that x range.
        p.transform.localScale = new Vector3(1, 0.2f, 1);
        return p;
    }

    static GameObject Hidden(string name)
    {
        GameObject go = Make(name, typeof(SpriteRenderer));
        // Starts inactive so a test can assert that a mechanic showed it, or that a reset hid it
        // again.
        go.SetActive(false);
        return go;
    }

    static Transform At(string name, float x, float y = 0)
    {
        // An empty marker used as a portal exit, a carrier end or a gate whose position the tests
        // read.
        Transform t = Make(name).transform;
        t.position = new Vector3(x, y, 0);
        return t;
    }

    // Moves a block (or any object) and runs the frame whose contacts follow.
    static void Put(GameObject go, float x, float y = 0.2f)
    {
        go.transform.position = new Vector3(x, y, 0);
        // Asserts made right after Put already see the contact callbacks of that frame.
        UnityHost.Frame();
    }

    // Chapter 1's frame as Speen.End needs it: the map at the level's x, the finale lookups
    // (TenCtrl, TenAnim, Box), the skill counter, the camera and the UI that relieve restores.
    static Speen Chapter(int level, GameObject red, GameObject lan)
    {
        MainCamera(new Vector3(0, 0, -10));
        // Level n puts the map at x -6 × (n - 1): level 8 at -42, level 6 at -30, level 5 at -24.
        Transform map = At("map", -6 * (level - 1), 0.21f);
        Add<TenAnim>("TenAnim");
        Add<TenBox>("Box");
        Add<TenCtrl>("TenCtrl");
        Add<SquareSkill>("SquareSkill", s => { s.RedBox = red; s.LanBox = lan; });
        Add<UIChange>("UIChange");
        GameObject goin = Make("goin");
        // The menu buttons and goin are wired so the restore that End runs finds them.
        Add<MenuScene>("MenuScene", m =>
        {
            m.left = Add<OnButtonPressed>("left").gameObject;
            m.right = Add<OnButtonPressed>("right").gameObject;
            m.goin = goin;
        });
        Add<TextHelp>("TextHelp", t => { t.text1 = Add<Text>("t1"); t.text2 = Add<Text>("t2"); t.text1_2 = Add<Text>("t3"); });
        // Speen holds the same map, blocks and goin as the rest of this frame.
        return Add<Speen>("Speen", s => { s.map = map.gameObject; s.Ared = red; s.Bbuld = lan; s.goin = goin; });
    }

    // Two switches at x 15 and 20 and the gates yin1/yin2 that Shuangchufa finds by name.
    static (Transform, Transform) PairedSwitch()
    {
        Piece("ShuangButton", 15, true, typeof(ShuangButton), typeof(SpriteRenderer));
        Piece("ShuangButton2", 20, true, typeof(ShuangButton2), typeof(SpriteRenderer));
        Add<Shuangchufa>("Shuangchufa");
        // 166.1 and 193.6 are the open positions; with both switches held the gates are expected
        // at 176 and 183.5.
        return (At("yin1", 166.1f), At("yin2", 193.6f));
    }

    // Level 5's layers: firstCeng and the three objects a block's contact shows.
    static firstCeng Layers(float x, bool shown)
    {
        firstCeng f = Piece("firstCeng", x, false, typeof(firstCeng)).GetComponent<firstCeng>();
        f.D2C1 = Make("D2C1");
        f.D2C2 = Make("D2C2");
        f.D3C1 = Make("D3C1");
        // false lets a test watch a contact reveal the three objects; true lets a test watch a
        // pass or End hide them.
        foreach (GameObject d in new[] { f.D2C1, f.D2C2, f.D3C1 }) d.SetActive(shown);
        return f;
    }

    // Level 6's stone (it has the body): a collider named "jianceStone" touching it starts it.
    static Stone StoneAt(float x)
    {
        // The stone carries the body itself, so a plain collider such as the "jianceStone" probe
        // touching it raises the contact.
        Stone s = Piece("Stone", x, false, typeof(Rigidbody2D), typeof(Stone)).GetComponent<Stone>();
        s.xuxian = Make("xuxian", typeof(SpriteRenderer));
        s.Change1 = Make("Change1");
        s.DownFk = Make("DownFk");
        // shuDang starts hidden; the probe is expected to show it and End(6) to hide it again.
        s.shuDang = Hidden("shuDang");
        return s;
    }

    /// <summary>
    /// Vertical velocity only; the jump tests compare it with each pad's push.
    /// </summary>
    static float Lift(GameObject block) => block.GetComponent<Rigidbody2D>().velocity.y;

    [Fact]
    public void AJumpPadLiftsBothBlocksAndASpringOnlyTheOneOnIt()
    {
        GameObject red = Block("BoxRed", -50), lan = Block("BoxLan", 50);
        // 300 is the push both blocks should get from this pad; the spring placed next has no
        // value set.
        Piece("JumpPad", 0, false, typeof(JumpFK)).GetComponent<JumpFK>().Fore = 300;
        Piece("tanhuang", 5, false, typeof(tanhuang));
        // One frame before any contact so every piece has started.
        UnityHost.Frame();

        // Red alone on the pad also lifts the far-away blue block.
        Put(red, 0);
        Assert.Equal(300f, Lift(red));
        Assert.Equal(300f, Lift(lan));

        // Blue on the spring gets 450, while red keeps the 300 it already had.
        Put(lan, 5);
        Assert.Equal(450f, Lift(lan));
        Assert.Equal(300f, Lift(red));
        Assert.Empty(errors);
    }

    [Fact]
    public void ThePadControllersLeaveTheJumpOnOnePad()
    {
        GameObject red = Block("BoxRed", -50);
        // Layer 8 is the bit in the 1 << 8 mask given to the level 7 ray below, so the ray can hit
        // this block.
        red.layer = 8;
        // A moved pad keeps the push of the pad it leaves.
        GameObject a = Piece("A", 5, false, typeof(JumpFK)), b = Piece("B", 10, false);
        a.GetComponent<JumpFK>().Fore = 300;
        // Only A starts with a pad; the asserts expect A's pad gone and B carrying a pad with A's
        // push of 300.
        Add<JumpContorl>("JumpContorl", j => { j.JumpA = a; j.JumpB = b; });
        GameObject c = Piece("C", 15, false, typeof(JumpFK)), d = Piece("D", 20, false, typeof(JumpFK));
        c.GetComponent<JumpFK>().Fore = 300;
        // Both C and D start with pads; C's is expected to stay and D's to go until JumpStart
        // runs.
        JumpContorlB cb = Add<JumpContorlB>("JumpContorlB", j => { j.JumpA = c; j.JumpB = d; });
        // Level 7: a block inside the trigger and on the ray swaps the pads and solidifies "qiang".
        GameObject a7 = Make("JumpA7"), b7 = Make("JumpB7"), fall = Piece("FallDown", 30, true, typeof(FallDownNoCollide));
        b7.SetActive(false);
        GameObject qiang = Make("qiang", typeof(BoxCollider2D), typeof(SpriteRenderer));
        qiang.transform.SetParent(fall.transform, false);
        qiang.transform.position = new Vector3(30, 5, 0);
        // FallDown's children: qiang is the wall whose trigger flag is read, and a "button" sprite
        // sits beside it.
        Make("button", typeof(SpriteRenderer)).transform.SetParent(fall.transform, false);
        FallDownNoCollide f = fall.GetComponent<FallDownNoCollide>();
        // The level 7 flag turns this part on; xPos, length and layer set up the ray that must
        // also see the block.
        f.第七关 = true; f.zuo = true; f.xPos = new Vector2(0, 0.2f); f.length = 1; f.layer = 1 << 8;
        f.JumpA = a7; f.JumpB = b7;
        // 0.06 s lets both controllers finish starting before the pads are checked.
        UnityHost.Run(0.06f);

        Assert.Null(a.GetComponent<JumpFK>());
        Assert.Equal(300f, b.GetComponent<JumpFK>().Fore);
        Assert.NotNull(c.GetComponent<JumpFK>());
        Assert.Null(d.GetComponent<JumpFK>());
        // Two calls in a row must still leave exactly one JumpFK on D with the push of 300, so a
        // repeated call does not stack pads.
        cb.JumpStart();
        cb.JumpStart();
        UnityHost.Frame();
        Assert.Null(c.GetComponent<JumpFK>());
        Assert.Single(d.GetComponents<JumpFK>());
        Assert.Equal(300f, d.GetComponent<JumpFK>().Fore);

        // qiang stays a trigger until a block is both inside FallDown and on the ray.
        Assert.True(qiang.GetComponent<BoxCollider2D>().isTrigger);
        // FallDown spans x 29.5 to 30.5, so 30.3 is inside; the extra frame lets the ray check run
        // after the contact.
        Put(red, 30.3f);
        UnityHost.Frame();
        Assert.False(a7.activeSelf);
        Assert.True(b7.activeSelf);
        Assert.False(qiang.GetComponent<BoxCollider2D>().isTrigger);
        // Once red leaves, qiang turns back into a trigger.
        Put(red, -20);
        Assert.True(qiang.GetComponent<BoxCollider2D>().isTrigger);
        Assert.Empty(errors);
    }

    [Fact]
    public void ColourStepsHoldTheirOwnBlockAndLetTheOtherThrough()
    {
        GameObject red = Block("BoxRed", -50), lan = Block("BoxLan", 50);
        GameObject rs = Piece("RedStep", 0, true, typeof(RedStep)), ls = Piece("LanStep", 5, true, typeof(LanStep));
        RedStep r = rs.GetComponent<RedStep>();
        r.RedBox = red; r.LanBox = lan;
        LanStep l = ls.GetComponent<LanStep>();
        l.RedBox = red; l.LanBox = lan;
        BoxCollider2D redStep = rs.GetComponent<BoxCollider2D>(), lanStep = ls.GetComponent<BoxCollider2D>();

        // Each block on its own colour step makes that step solid.
        Put(red, 0);
        Put(lan, 5);
        Assert.False(redStep.isTrigger);
        Assert.False(lanStep.isTrigger);

        // With both blocks away, both steps are triggers again.
        Put(red, -20);
        Put(lan, 20);
        Assert.True(redStep.isTrigger);
        Assert.True(lanStep.isTrigger);

        // Swapped, red on the blue step and blue on the red one, both steps stay triggers and let
        // the block through.
        Put(red, 5);
        Put(lan, 0);
        Assert.True(redStep.isTrigger);
        Assert.True(lanStep.isTrigger);
        Assert.Empty(errors);
    }

    [Fact]
    public void ThePairedSwitchClosesTheGatesOnlyWhileBothArePressed()
    {
        GameObject red = Block("BoxRed", -50), lan = Block("BoxLan", 50);
        (Transform yin1, Transform yin2) = PairedSwitch();
        SpriteRenderer first = GameObject.Find("ShuangButton").GetComponent<SpriteRenderer>();

        // With only one switch pressed, the button takes its pressed colour but yin1 has not moved
        // after 2 s.
        Put(red, 15);
        Run(2);
        Assert.Equal((Color)new Color32(152, 220, 85, 255), first.color);
        Assert.Equal(166.1f, yin1.localPosition.x, 3);

        // Once the second switch is also pressed, 1.6 s takes yin1 from 166.1 to 176 (+9.9) and
        // yin2 from 193.6 to 183.5 (-10.1).
        Put(lan, 20);
        Run(1.6f);
        Assert.Equal(176f, yin1.localPosition.x, 3);
        Assert.Equal(183.5f, yin2.localPosition.x, 3);

        // Releasing red clears the shared ShuangButton.one flag and restores the button's idle
        // colour in the same frame.
        Put(red, -20);
        Assert.False(ShuangButton.one);
        Assert.Equal((Color)new Color32(250, 255, 102, 255), first.color);
        Assert.Empty(errors);
    }

    [Fact]
    public void APortalCarriesTheBlockToItsExitWithInputHeld()
    {
        GameObject red = Block("BoxRed", -50);
        Transform exit = At("PortalB", 3, 1);
        // The exit is given a rotation, but only its position is checked below.
        exit.localEulerAngles = new Vector3(0, 90, 0);
        Piece("PortalDoor", 0, true, typeof(PortalDoor)).GetComponent<PortalDoor>().PortalB = exit;

        // 0.15 is inside the portal's 1-wide trigger at x 0.
        Put(red, 0.15f);
        // While the block is carried, the isW input flag is held on both Contorl and
        // OnButtonPressed.
        Assert.True(Contorl.isW);
        Assert.True(OnButtonPressed.isW);
        // After 3 s the block is at the exit (3, 1), still has its Rigidbody2D, and both flags are
        // cleared.
        Run(3);

        Assert.Equal(3f, red.transform.position.x, 3);
        Assert.Equal(1f, red.transform.position.y, 3);
        Assert.NotNull(red.GetComponent<Rigidbody2D>());
        Assert.False(Contorl.isW);
        Assert.False(OnButtonPressed.isW);
        Assert.Empty(errors);
    }

    [Fact]
    public void PortalDoorIgnoresAPassedLevelAndChuansongmenCarriesToo()
    {
        GameObject red = Block("BoxRed", -50), lan = Block("BoxLan", 50);
        Piece("PortalDoor", 0, true, typeof(PortalDoor)).GetComponent<PortalDoor>().PortalB = At("PortalB", 3, 1);
        Piece("Chuansongmen", 10, true, typeof(Chuansongmen)).GetComponent<Chuansongmen>().PortalB = At("PortalB2", 13, 1);

        // With isPass set, PortalDoor leaves red at x 0 and does not raise isW.
        Contorl.isPass = true;
        Put(red, 0);
        Run(3);
        Assert.Equal(0f, red.transform.position.x, 3);
        Assert.False(Contorl.isW);

        // isPass is still true here, yet Chuansongmen carries blue to (13, 1).
        Put(lan, 10);
        Run(3);
        Assert.Equal(13f, lan.transform.position.x, 3);
        Assert.Equal(1f, lan.transform.position.y, 3);
        Assert.NotNull(lan.GetComponent<Rigidbody2D>());
        Assert.Empty(errors);
    }

    static LeftRightHeng Carrier(bool dir)
    {
        // A solid piece, so a block rests on it instead of passing through.
        LeftRightHeng heng = Piece("LeftRightHeng", 0, false, typeof(LeftRightHeng)).GetComponent<LeftRightHeng>();
        heng.left = At("LeftEnd", -2).gameObject;
        heng.right = At("RightEnd", 2).gameObject;
        // dir true is expected to leave the carrier waiting at the left end (-2) and false at the
        // right end (2); 1.5 s lets it get there before a block arrives.
        heng.dir = dir;
        Run(1.5f);
        return heng;
    }

    [Fact]
    public void TheCarrierTakesABlockAcrossAndLetsItGo()
    {
        GameObject red = Block("BoxRed", -50);
        Block("BoxLan", 50);
        LeftRightHeng heng = Carrier(true);

        // -2.3 lands on the carrier at -2; after 1 s the block is its child, aligned at x -2, with
        // input locked by both isPass flags.
        Put(red, -2.3f);
        Run(1);
        Assert.Same(heng.transform, red.transform.parent);
        Assert.Equal(-2f, red.transform.position.x, 3);
        Assert.True(Contorl.isPass);
        Assert.True(OnButtonPressed.isPass);

        // 4 s more bring it to the right end at 2, where it is unparented, the carrier becomes a
        // trigger and input is freed.
        Run(4);
        Assert.Equal(2f, red.transform.position.x, 3);
        Assert.Null(red.transform.parent);
        Assert.True(heng.GetComponent<BoxCollider2D>().isTrigger);
        Assert.False(Contorl.isPass);
        Assert.False(OnButtonPressed.isPass);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheCarrierLetsTheBlockGoAtTheLeftEndToo()
    {
        GameObject red = Block("BoxRed", -50);
        Block("BoxLan", 50);
        Carrier(false);
        // Starting from the right end, the block is let go at the left end, -2.
        Put(red, 2.3f);
        Run(5);
        Assert.Equal(-2f, red.transform.position.x, 3);
        Assert.Null(red.transform.parent);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheRevealTriggerGrowsItsCoverAndALevel8RetryHidesIt()
    {
        GameObject red = Block("BoxRed", -50), lan = Block("BoxLan", 50);
        Speen speen = Chapter(8, red, lan);
        Add<ReSetPass>("ReSetPass");
        GameObject zone = Piece("TriggerCreateFK", -10, true, typeof(TriggerCreateFK));
        GameObject cover = Hidden("zhe");
        cover.transform.SetParent(zone.transform, false);
        TriggerCreateFK t = zone.GetComponent<TriggerCreateFK>();
        // Setting name on a component renames its GameObject, so the trigger zone is also called
        // "zhe"; Length 3 is the x scale the cover should grow to.
        t.name = "zhe"; t.chooseResult = 1; t.Length = 3;
        UnityHost.Frame();

        Put(red, -10);
        // Just after the contact the cover's x scale is still 0; after 0.7 s more it is shown at
        // the full 3.
        UnityHost.Run(0.01f, 0.005f);
        Assert.Equal(0f, cover.transform.localScale.x, 3);
        Run(0.7f);
        Assert.True(cover.activeSelf);
        Assert.Equal(3f, cover.transform.localScale.x, 3);

        // A level 8 retry through End hides the cover within 2.5 s.
        speen.End(8);
        Run(2.5f);
        Assert.False(cover.activeSelf);
        Assert.Empty(errors);
    }

    [Fact]
    public void ContactRevealsFollowTheirFlagsAndTheProbeName()
    {
        GameObject red = Block("BoxRed", -50);
        firstCeng layers = Layers(0, false);
        // two is set and one is not, so touching shows D3C1 but leaves D2C1 hidden.
        layers.two = true;
        GameObject xina = Hidden("xina");
        Piece("FourSquare", 5, false, typeof(FourSquare)).GetComponent<FourSquare>().xina = xina;
        Stone stone = StoneAt(10);
        UnityHost.Frame();

        Put(red, 0);
        Assert.False(layers.D2C1.activeSelf);
        Assert.True(layers.D3C1.activeSelf);
        Put(red, 5);
        Assert.True(xina.activeSelf);
        // The stone answers only to the probe's name, so red on it leaves shuDang hidden and
        // xuxian white.
        Put(red, 10);
        Run(1);
        Assert.False(stone.shuDang.activeSelf);
        Assert.Equal((Color)Color.white, stone.xuxian.GetComponent<SpriteRenderer>().color);
        Assert.Empty(errors);
    }

    [Fact]
    public void SpeenEndPutsBackOnlyTheLevelItStarts()
    {
        GameObject red = Block("BoxRed", -50), lan = Block("BoxLan", 50);
        // Level 6 (map -30), with level 5's layers, level 4's paired switch and level 6's stone
        // all in one scene.
        Speen speen = Chapter(6, red, lan);
        firstCeng layers = Layers(10, false);
        layers.one = layers.two = true;
        (Transform yin1, Transform yin2) = PairedSwitch();
        Stone stone = StoneAt(30);
        GameObject probe = Piece("jianceStone", 40, false);
        UnityHost.Frame();
        // Starts each mechanic: red at 10 touches the layers, red at 15 and blue at 20 hold both
        // switches, and the probe is put on the stone at 30.
        Put(red, 10);
        Put(red, 15);
        Put(lan, 20);
        Put(probe, 30);
        Run(3);
        Assert.True(stone.shuDang.activeSelf);
        // The started stone has moved DownFk to local x 285.01.
        Assert.Equal(285.01f, stone.DownFk.transform.localPosition.x, 3);

        // End(6) resets only the stone: shuDang hidden, DownFk back at 312.71, xuxian white, while
        // the layers stay shown and yin1 stays at 176.
        speen.End(6);
        Run(3);
        Assert.False(stone.shuDang.activeSelf);
        Assert.Equal(312.71f, stone.DownFk.transform.localPosition.x, 3);
        Assert.Equal((Color)Color.white, stone.xuxian.GetComponent<SpriteRenderer>().color);
        Assert.True(layers.D2C1.activeSelf && layers.D3C1.activeSelf);
        Assert.Equal(176f, yin1.localPosition.x, 3);

        // End(5) hides the three layer objects, yet the gates stay closed.
        speen.End(5);
        Run(3);
        Assert.False(layers.D2C1.activeSelf || layers.D2C2.activeSelf || layers.D3C1.activeSelf);
        Assert.Equal(176f, yin1.localPosition.x, 3);

        // End(4) reopens the gates to 166.1 and 193.6 and moves the map to level 4: -6 × 3 = -18.
        speen.End(4);
        Run(3);
        Assert.Equal(166.1f, yin1.localPosition.x, 3);
        Assert.Equal(193.6f, yin2.localPosition.x, 3);
        Assert.Equal(-18f, speen.map.transform.position.x, 3);
        Assert.Empty(errors);
    }

    [Fact]
    public void PassingALevelPutsBackTheLevelBeingLeft()
    {
        GameObject red = Block("BoxRed", -50), lan = Block("BoxLan", 50);
        Speen speen = Chapter(5, red, lan);
        // The layers start shown in level 5, with the map at -24.
        firstCeng layers = Layers(10, true);
        UnityHost.Frame();

        // End with no level hides them, so passing a level also resets the level being left.
        speen.End();
        Assert.False(layers.D2C1.activeSelf || layers.D2C2.activeSelf || layers.D3C1.activeSelf);
        Assert.Empty(errors);
    }

    [Fact]
    public void MovingPartsTurnAtTheirStopsAndMirrorsComeBack()
    {
        // UPDownFK climbs at 0.3 a second until "UPdang", sinks until "Downdang", climbs again.
        GameObject lift = Block("UPDownFK", 0, 0);
        // The lift spans y -0.1 to 0.1 and UPdang's bottom edge is at 0.4; at 0.3 a second they
        // meet after about 1 s, inside the 1.2 s run.
        UPDownFK ud = lift.AddComponent<UPDownFK>();
        ud.dir = true;
        Piece("UPdang", 0, false).transform.position = new Vector3(0, 0.5f, 0);
        Piece("Downdang", 0, false).transform.position = new Vector3(0, -0.5f, 0);
        // ReboundSquare sends an object named "Mirror..." back to where Mirror1 started.
        GameObject mirror = Block("Mirror1", 10, 2);
        // The mirror starts at (10, 2); putting it on the square at y 0.2 should later send it
        // back to y 2.
        Piece("ReboundSquare", 10, false, typeof(ReboundSquare)).GetComponent<ReboundSquare>().Mirror1 = mirror.transform;
        // MirrorSquare follows fu mirrored about x 180; Rotate spins and reads its Inspector angle.
        MirrorSquare ms = Add<MirrorSquare>("MirrorSquare", m => m.fu = At("fu", 100, 1));
        // Mirrored about x 180, fu at 100 maps to 2 × 180 - 100 = 260.
        ms.transform.position = new Vector3(259.7f, 1, 0);
        Rotate spin = Add<Rotate>("Rotate", r => r.speed = 90);
        // SlowRunRandL takes SpeedTime for a leg from local x 231.11 to 245.2.
        SlowRunRandL slow = Add<SlowRunRandL>("SlowRunRandL", r => { r.dir = true; r.SpeedTime = 2; });
        slow.transform.localPosition = new Vector3(231.11f, 0, 0);
        UnityHost.Frame();

        Put(mirror, 10);
        Run(1.2f);
        Assert.False(ud.dir);
        Assert.Equal(260f, ms.transform.position.x, 3);
        // 90 degrees a second over about 1.24 s: the 1.2 s run plus the two single frames before
        // it.
        Assert.Equal(90f * 1.24f, spin.v3.z, 1);
        // By then the leg from 231.11 to 245.2 has reached 243.06, short of its end.
        Assert.Equal(243.06f, slow.transform.localPosition.x, 1);
        Run(2.2f);
        // Sinking from about y 0.3 until the bottom meets Downdang's top at -0.4 is 0.6 units,
        // about 2 s, so within 2.2 s dir is expected true again.
        Assert.True(ud.dir);
        Assert.Equal(2f, mirror.transform.position.y, 3);
        Assert.Empty(errors);
    }
}
