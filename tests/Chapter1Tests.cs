/*
 * Tests Chapter 1 end to end on the full scene from Charep1Scene.Build, whose Parts give direct
 * handles on the blocks, buttons, map, bar, music and menus. A test can first write a save file,
 * which the scene reads on resume. Open then builds the scene and runs 2.5 s so input is free.
 * Tests drive it with pointer events on OnButtonPressed, keys through UnityHost.SetKey and direct
 * calls to Speen, TenBox and the music players. They assert positions, static game flags, effect
 * clip names and the active build index. Each test ends by checking that errors is empty.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Chapter 1 (scene "Charep1", built by example/Charep1Scene.cs).</summary>
public class Chapter1Tests : SceneTest
{
    /// <summary>
    /// Set by Open or Charep1Scene.Build at the start of each test; every helper that reads it
    /// needs one of them first.
    /// </summary>
    Charep1Scene.Parts s;

    /// <summary>
    /// Writes the save as JSON under dataPath; chapter 2 defaults to 0, and LeavingTheFinale…
    /// passes 10 to reach scene 5.
    /// </summary>
    void WriteSave(int chapter1, int chapter2 = 0) => File.WriteAllText(Path.Combine(dataPath, "savewlwzalone.dat"),
        JsonUtility.ToJson(new SavePlayerData { Charper1_Pass = chapter1, Charper2_Pass = chapter2 }));

    /// <summary>Builds the scene over the given save and runs it until the resume has freed input.</summary>
    void Open(int saved = 0)
    {
        // With 0 nothing is written, so a save the test wrote itself beforehand is the one read.
        if (saved > 0) WriteSave(saved);
        s = Charep1Scene.Build();
        // 2.5 s covers the resume: map move, block placement and input release.
        Run(2.5f);
    }

    static void Down(OnButtonPressed b) => b.OnPointerDown(new PointerEventData());
    static void Up(OnButtonPressed b) => b.OnPointerUp(new PointerEventData());

    static void Hold(OnButtonPressed b, float seconds)
    {
        Down(b);
        Run(seconds);
        Up(b);
    }

    static void HoldUntil(OnButtonPressed b, Func<bool> done)
    {
        Down(b);
        // At most 300 frames; the button is released as soon as the condition holds, and the final
        // assert fails the test if it never did.
        for (int i = 0; i < 300 && !done(); i++) UnityHost.Frame();
        Up(b);
        Assert.True(done());
    }

    static void At(GameObject block, float x, float y)
    {
        Assert.Equal(x, block.transform.position.x, 3);
        Assert.Equal(y, block.transform.position.y, 3);
    }

    void AtStart(int level)
    {
        // Each row of Starts is one level: columns 0 and 1 hold red's x and y, columns 2 and 3
        // blue's.
        At(s.red, Charep1Scene.Starts[level - 1, 0], Charep1Scene.Starts[level - 1, 1]);
        At(s.blue, Charep1Scene.Starts[level - 1, 2], Charep1Scene.Starts[level - 1, 3]);
    }

    /// <summary>
    /// The level bar should sit at the x of that level's Pass marker.
    /// </summary>
    void BarAt(int level) => Assert.Equal(s.bar.Pass[level - 1].transform.position.x, s.bar.transform.localPosition.x, 3);

    /// <summary>
    /// Name of the clip on the effects source, or null when none is set.
    /// </summary>
    string Effect => s.music.audioSource1.clip?.name;

    Func<int> Counter(string message)
    {
        int n = 0;
        // Counts exact matches of one log text from here on; the closure keeps n, so the returned
        // function reads the live count.
        Application.logMessageReceived += (text, stack, type) => { if (text == message) n++; };
        return () => n;
    }

    [Fact]
    public void ResumeMovesTheMapToTheSavedLevelAndPlacesTheBlocks()
    {
        // A save of 3 puts the map at -6 × 2 = -12, and querylevel reads back 3.
        Open(3);

        Assert.Equal(-12f, s.map.transform.position.x, 3);
        Assert.Equal(3f, s.speen.querylevel());
        AtStart(3);
        BarAt(3);
        // text1 is still fully transparent after the resume, movement is allowed and the pass lock
        // is off.
        Assert.Equal(0f, s.help.text1.color.a);
        Assert.True(Speen.Nowmove);
        Assert.False(OnButtonPressed.isPass);
        Assert.True(s.right.gameObject.activeSelf);
        Assert.Empty(errors);
    }

    [Fact]
    public void HoldingLeftMovesTheBlocksApartAtOneUnitASecond()
    {
        Open();

        // Level 1 starts red at -1.23 and blue at 1.18; 0.5 s of left moves each 0.5 outward, to
        // -1.73 and 1.68.
        Hold(s.left, 0.5f);

        Assert.Equal(-1.73f, s.red.transform.position.x, 2);
        Assert.Equal(1.68f, s.blue.transform.position.x, 2);
        Assert.Empty(errors);
    }

    [Fact]
    public void WallsStopABlockTheKeysMirrorAndLocksHoldEverything()
    {
        Open();
        // A 0.02-wide ground-layer wall at -1.34, just left of red.
        var wall = new GameObject("Wall", typeof(BoxCollider2D)) { layer = Charep1Scene.GroundLayer };
        wall.transform.position = new Vector3(-1.34f, 0f, 0f);
        wall.transform.localScale = new Vector3(0.02f, 0.2f, 1f);

        // Red stays at -1.23 against the wall while blue still moves 0.2, to 1.38.
        Hold(s.left, 0.2f);
        Assert.Equal(-1.23f, s.red.transform.position.x, 3);
        Assert.Equal(1.38f, s.blue.transform.position.x, 2);

        // The D key moves the blocks toward each other: red +0.2 to -1.03, blue -0.2 to 1.18.
        UnityHost.SetKey(KeyCode.D, true);
        Run(0.2f);
        UnityHost.SetKey(KeyCode.D, false);
        Assert.Equal(-1.03f, s.red.transform.position.x, 2);
        Assert.Equal(1.18f, s.blue.transform.position.x, 2);

        // Nowmove false blocks the right button and isPass true blocks the A key, so neither block
        // moves.
        Speen.Nowmove = false;
        Hold(s.right, 0.2f);
        Contorl.isPass = true;
        UnityHost.SetKey(KeyCode.A, true);
        Run(0.2f);
        Assert.Equal(-1.03f, s.red.transform.position.x, 2);
        Assert.Equal(1.18f, s.blue.transform.position.x, 2);
        Assert.Empty(errors);
    }

    [Fact]
    public void BlocksTouchingPassTheLevel()
    {
        Open();

        // Holding right until the pass flag rises; the pass effect plays and the save already
        // records level 2.
        HoldUntil(s.right, () => Contorl.isPass);
        Assert.Equal("pass", Effect);
        Assert.True(s.music.audioSource1.isPlaying);
        Assert.Equal(2, s.save.ReadLoad1());
        // 5 s later level 2 is set up: map at -6, start positions, bar, locks cleared and level
        // 2's hint in text2.
        Run(5f);

        Assert.Equal(-6f, s.map.transform.position.x, 3);
        Assert.Equal(2f, s.speen.querylevel());
        AtStart(2);
        BarAt(2);
        Assert.False(Contorl.isPass);
        Assert.False(OnButtonPressed.isPass);
        Assert.True(s.right.gameObject.activeSelf);
        Assert.Equal("你可以根据影子的方向 - 判断方块的位置", s.help.text2.text);
        Assert.Empty(errors);
    }

    [Fact]
    public void AFallShowsTheFailureAndRestartsTheLevelInPlace()
    {
        Open();
        Hold(s.right, 0.3f);

        // Red moved below the floor to y -1.1 is a fall within one frame: the right button hides
        // and the "over" clip plays.
        s.red.transform.position = new Vector3(-0.9f, -1.1f, 0f);
        UnityHost.Frame();
        Assert.False(s.right.gameObject.activeSelf);
        Assert.Equal("over", s.over.GetComponent<AudioSource>().clip.name);
        Assert.True(s.over.GetComponent<AudioSource>().isPlaying);
        // After 3 s level 1 restarts in place: map still at 0, blocks at their starts, suo2
        // cleared and movement on.
        Run(3f);

        Assert.Equal(0f, s.map.transform.position.x, 3);
        AtStart(1);
        Assert.False(Contorl.suo2);
        Assert.True(Speen.Nowmove);
        Assert.True(s.right.gameObject.activeSelf);
        Assert.Empty(errors);
    }

    [Fact]
    public void AFallOfBothBlocksIsHandledOnce()
    {
        Open();
        // Each counter tracks one of the two log lines written when a fall is handled.
        Func<int> falls = Counter("死亡触发 -over"), overs = Counter("你在死亡的时候到底触发了啥-over");

        // Both blocks fall together; suo2 is set and the fall log has appeared once.
        s.red.transform.position = new Vector3(-1.23f, -1.2f, 0f);
        s.blue.transform.position = new Vector3(1.18f, -1.2f, 0f);
        Run(0.9f);
        Assert.True(Contorl.suo2);
        Assert.Equal(1, falls());
        Run(2.5f);

        // Still one of each after the restart, so the second block's fall is not handled again.
        Assert.Equal(1, falls());
        Assert.Equal(1, overs());
        AtStart(1);
        Assert.Empty(errors);
    }

    [Fact]
    public void BothButtonsSwapTheBlocksAndUseACount()
    {
        Open();
        s.redCtrl.enabled = false; // the blue block's Update and FindObjectOfType come first
        // W alone for one frame leaves isW off here.
        UnityHost.SetKey(KeyCode.W, true);
        UnityHost.Frame();
        UnityHost.SetKey(KeyCode.W, false);
        Assert.False(Contorl.isW);

        // Both buttons down in the same frame start the swap.
        Down(s.left);
        Down(s.right);
        UnityHost.Frame();
        Up(s.left);
        Up(s.right);
        Run(4.5f);

        // After 4.5 s the blocks have traded start positions, the count is 1, both are scaled to
        // 0.165 and blue still has its Rigidbody2D.
        Assert.Equal(1.18f, s.red.transform.position.x, 3);
        Assert.Equal(-1.23f, s.blue.transform.position.x, 3);
        Assert.Equal(1, SquareSkill.number);
        Assert.Equal(0.165f, s.red.transform.localScale.x, 3);
        Assert.Equal(0.165f, s.blue.transform.localScale.x, 3);
        Assert.NotNull(s.blue.GetComponent<Rigidbody2D>());
        Assert.False(Contorl.isW);
        Assert.Empty(errors);
    }

    [Fact]
    public void OnceTheCountIsUsedUpTheSwapIsRefusedUntilTheLevelChanges()
    {
        Open();
        // A count of -1 is used up.
        SquareSkill.number = -1;

        UnityHost.SetKey(KeyCode.W, true);
        UnityHost.Frame();
        UnityHost.SetKey(KeyCode.W, false);
        // With the count used up, W raises isW, and after 0.3 s red is expected at y 0.239.
        Assert.True(Contorl.isW);
        Run(0.3f);
        Assert.Equal(0.239f, s.red.transform.position.y, 2);
        Run(1.2f);
        // Both buttons now leave the blocks at their starts and raise
        // OnButtonPressed.NoKillNumber.
        Down(s.left);
        Down(s.right);
        UnityHost.Frame();
        Up(s.left);
        Up(s.right);
        Run(3f);

        Assert.Equal(-1.23f, s.red.transform.position.x, 3);
        Assert.Equal(1.18f, s.blue.transform.position.x, 3);
        Assert.True(OnButtonPressed.NoKillNumber);
        Assert.False(Contorl.isW);

        // End(2) sets the count back to 2 and clears Contorl.NoKillNumber.
        s.speen.End(2);
        Assert.Equal(2, SquareSkill.number);
        Assert.False(Contorl.NoKillNumber);
        Assert.Empty(errors);
    }

    [Fact]
    public void CheckFKHorStatNeedsEachBlockFlat()
    {
        Open();
        // Sets both angles, runs the check and compares the two static flags.
        void Check(float red, float blue, bool redFlat, bool blueFlat)
        {
            s.red.transform.localEulerAngles = new Vector3(0f, 0f, red);
            s.blue.transform.localEulerAngles = new Vector3(0f, 0f, blue);
            s.speen.CheckFKHorStat();
            Assert.Equal(redFlat, Speen.RedHorStat);
            Assert.Equal(blueFlat, Speen.LanHorStat);
        }

        // Multiples of 90 count as flat while 45 and -120 do not; 2 degrees still counts as flat.
        Check(0f, 45f, true, false);
        Check(-45f, 90f, false, true);
        Check(-90f, 180f, true, true);
        Check(2f, -120f, true, false);
        var culture = CultureInfo.CurrentCulture;
        // The same angles under de-DE, whose decimal separator is a comma, must give the same
        // result; finally restores the culture even if the check fails.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try { Check(-90f, 180f, true, true); }
        finally { CultureInfo.CurrentCulture = culture; }
        Assert.Empty(errors);
    }

    [Fact]
    public void FromTheMenuATapOnAnUnlockedLevelJumpsThere()
    {
        // A save of 10 unlocks every level.
        Open(10);

        // Tapping the menu shows goin, hides the right button and brings the camera's orthographic
        // size to 1.5 within 1.1 s.
        s.menu.OnPointerDown(new PointerEventData());
        Run(1.1f);
        Assert.True(s.goin.activeSelf);
        Assert.False(s.right.gameObject.activeSelf);
        Assert.Equal(1.5f, s.camera.orthographicSize, 3);

        // levels is zero-based: index 2 is level 3 (map -12) and index 9 is level 10 (map -54).
        s.levels[2].OnPointerDown(new PointerEventData());
        Assert.Equal("choose", Effect);
        Run(3f);
        Assert.Equal(-12f, s.map.transform.position.x, 3);
        BarAt(3);

        s.levels[9].OnPointerDown(new PointerEventData());
        Run(3f);
        Assert.Equal(-54f, s.map.transform.position.x, 3);
        BarAt(10);
        Assert.True(s.right.gameObject.activeSelf);
        Assert.Empty(errors);
    }

    [Fact]
    public void LockedLevelsAreGreyAndRefusedRetryAndGoinRestart()
    {
        Open();
        // On a fresh save level 1 has the unlocked colour and level 2 is grey.
        Assert.Equal(new Color32(225, 255, 255, 255), (Color32)s.levels[0].GetComponent<SpriteRenderer>().color);
        Assert.Equal(new Color32(96, 96, 96, 255), (Color32)s.levels[1].GetComponent<SpriteRenderer>().color);

        // Locked levels, level 10 included, play "locked" and leave the map at 0.
        s.levels[1].OnPointerDown(new PointerEventData());
        Run(2f);
        Assert.Equal("locked", Effect);
        Assert.Equal(0f, s.map.transform.position.x, 3);
        s.levels[9].OnPointerDown(new PointerEventData());
        Run(2f);
        Assert.Equal("locked", Effect);
        Assert.Equal(0f, s.map.transform.position.x, 3);

        // A retry button built from an AudioManager on an object named 重试; tapping it after the
        // blocks have moved plays "retry" and restarts level 1.
        var retry = new GameObject("重试", typeof(AudioSource)).AddComponent<AudioManager>();
        Hold(s.right, 0.3f);
        retry.OnPointerDown(new PointerEventData());
        Assert.Equal("retry", Effect);
        Run(3f);
        AtStart(1);
        Assert.True(s.right.gameObject.activeSelf);

        Hold(s.left, 0.3f);
        // goin's GotoIn restarts level 1 the same way.
        s.goin.GetComponent<Goin>().GotoIn();
        Run(3f);
        AtStart(1);
        Assert.Equal(0f, s.map.transform.position.x, 3);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheTenthLevelFinaleMergesTheBlocksAndLeavesForSceneThree()
    {
        Open(9);
        Add<Next>("Next");
        Add<YouMenu>("YouMenu");

        HoldUntil(s.right, () => Contorl.isPass);
        // 12 s reach level 10: map at -54, isTenAnim on, movement allowed, red at -0.82.
        Run(12f);
        Assert.Equal(-54f, s.map.transform.position.x, 3);
        Assert.True(TenBox.isTenAnim);
        Assert.True(Speen.Nowmove);
        Assert.Equal(-0.82f, s.red.transform.position.x, 3);

        // The box falls between the blocks (gravity is not simulated).
        s.tenBox.transform.position = new Vector3(0.003f, 0.2f, 0f);
        // Holding right until OnButtonPressed.isPass starts the merge; after 10 s red is hidden,
        // TenAnimEnd is set and the finale text is opaque.
        HoldUntil(s.right, () => OnButtonPressed.isPass);
        Run(10f);
        Assert.False(s.red.activeSelf);
        Assert.True(TenAnim.TenAnimEnd);
        Assert.Equal(1f, s.tenAnim.text.color.a, 3);

        // One more press shows red again, and 2.5 s later build index 3 is active with cygf.rowint
        // at 4.
        Down(s.right);
        UnityHost.Frame();
        Up(s.right);
        Assert.True(s.red.activeSelf);
        Run(2.5f);

        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(4, s.cygf.rowint);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheShakesJiggleInPlaceUnderAParentOffset()
    {
        Open();
        // A tile under the tenth level's object, with TenStart on, shakes along with the box.
        var tile = Make("Tile", typeof(BoxCollider2D)).AddComponent<TenGuochang>();
        tile.transform.SetParent(s.tenth.transform, false);
        tile.TenStart = true;
        s.tenBox.ZhongAnim();
        Run(2f);
        // After 2 s both are back near their own local x, 0.003 for the box and 0 for the tile,
        // despite the parent's offset.
        Assert.Equal(0.003f, s.tenBox.transform.localPosition.x, 1);
        Assert.Equal(0f, tile.transform.localPosition.x, 1);
        Assert.Empty(errors);
    }

    [Fact]
    public void LeavingTheFinaleLoadsSceneFiveOnceChapterTwoIsComplete()
    {
        // With both chapters complete, leaving the finale is expected to load scene 5 instead of
        // scene 3.
        WriteSave(10, 10);
        Open();
        Add<Next>("Next");
        Add<YouMenu>("YouMenu");

        s.tenBox.TenAnimExit();
        Run(1.1f);

        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Assert.Empty(errors);
    }

    [Fact]
    public void MusicStationCyclesTheBgmAndItsIcons()
    {
        // No resume run here; only the music parts are exercised.
        s = Charep1Scene.Build();
        MusicStation station = Add<MusicStation>("MusicStation", m =>
        {
            m.gameObject.AddComponent<AudioSource>();
            m.tp = new GameObject("tp").transform;
            m.cha = new GameObject("cha").transform;
        });
        // 0.1 s lets the station start BGM1 on the scene's second music source.
        Run(0.1f);
        AudioSource bgm = s.music.audioSource2;
        Assert.Equal("BGM1", bgm.clip.name);

        station.OnclickNext();
        Assert.Equal("BGM2", bgm.clip.name);
        station.OnclickNext();
        Assert.Equal("BGM3", bgm.clip.name);
        // The third press disables the BGM source and shows cha; the fourth enables it again on
        // BGM1, hides cha and plays.
        station.OnclickNext();
        Assert.False(bgm.enabled);
        Assert.False(bgm.isPlaying);
        Assert.True(station.cha.gameObject.activeSelf);
        station.OnclickNext();
        Assert.True(bgm.enabled);
        Assert.False(station.cha.gameObject.activeSelf);
        Assert.Equal("BGM1", bgm.clip.name);
        Assert.True(bgm.isPlaying);
        Assert.Empty(errors);
    }

    [Fact]
    public void StopSilencesEffectsAndTheOtherPlayersLoopTheirMusic()
    {
        s = Charep1Scene.Build();
        MusicContol contol = Add<MusicContol>("MusicContol", m => { m.gameObject.AddComponent<AudioSource>(); m.BGM = Clip("game"); });
        OpenScenceAudioMerage intro = Add<OpenScenceAudioMerage>("Audio", m =>
        {
            m.gameObject.AddComponent<AudioSource>();
            m.twoMusic = Clip("two");
            m.ThreeMusic = Clip("three");
        });
        Run(0.1f);
        Assert.True(contol.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("game", contol.GetComponent<AudioSource>().clip.name);

        // With isStop set, both PassM and PlayBGM2 leave their sources without a clip.
        s.music.isStop = true;
        s.music.PassM();
        s.music.PlayBGM2();
        Assert.Null(s.music.audioSource1.clip);
        Assert.Null(s.music.audioSource2.clip);

        AudioSource source = intro.GetComponent<AudioSource>();
        // After 1.2 s the intro player plays "two" and sets FlowPathCtrl.twoMusic; PlayThreeMusic
        // switches it to "three" within 1 s.
        Run(1.2f);
        Assert.Equal("two", source.clip.name);
        Assert.True(source.isPlaying);
        Assert.True(FlowPathCtrl.twoMusic);
        intro.PlayThreeMusic();
        Run(1f);
        Assert.Equal("three", source.clip.name);
        Assert.True(source.isPlaying);
        Assert.Empty(errors);
    }

    [Fact]
    public void SpeenRules_DecideLevelPlacesTheBlocksAndSetsCameraMaxPerLevel()
    {
        Open();
        for (int level = 1; level <= 10; level++)
        {
            // Each level gets its start positions within 0.9 s and its CameraMax: 1.16 for level
            // 4, 1.15 for level 7, 1.11 for the rest; level 10 also turns on isTenAnim.
            s.speen.DecideLevel(level);
            Run(0.9f);
            AtStart(level);
            Assert.Equal(level == 4 ? 1.16f : level == 7 ? 1.15f : 1.11f, s.speen.CameraMax);
        }
        Assert.True(TenBox.isTenAnim);

        // Setting CameraMax to 2 shows that level 11 resets it: the blocks go to level 10's
        // starts, CameraMax is 1.11 and red's collider becomes a trigger.
        s.speen.CameraMax = 2f;
        s.speen.DecideLevel(11);
        Run(0.9f);
        AtStart(10);
        Assert.Equal(1.11f, s.speen.CameraMax);
        Assert.True(s.red.GetComponent<BoxCollider2D>().isTrigger);
        Assert.Empty(errors);
    }

    [Fact]
    public void SpeenRules_QuerylevelComesFromTheMapX()
    {
        s = Charep1Scene.Build();
        // The level is 1 - x / 6 with no rounding: x -18 gives 4, and x -8 gives 1 + 8/6 = 7/3.
        foreach (var (x, level) in new[] { (0f, 1f), (-6f, 2f), (-18f, 4f), (-8f, 7f / 3f) })
        {
            s.map.transform.position = new Vector3(x, 0.21f, 0f);
            Assert.Equal(level, s.speen.querylevel(), 4);
        }
    }

    [Theory]
    [InlineData(12, 10)]
    [InlineData(0, 1)]
    public void ContorlRules_LoadNowPassCapsTheSavedLevelAtTen(int saved, int level)
    {
        // The save is written here, so Open's own write is skipped; 12 is capped to level 10 (map
        // -54), and 0 gives level 1 (map 0).
        WriteSave(saved);
        Open();

        Assert.Equal((level - 1) * -6f, s.map.transform.position.x, 3);
        AtStart(level);
        BarAt(level);
        Assert.Empty(errors);
    }
}
