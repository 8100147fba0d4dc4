/*
 * Checks chapter 2 level by level on the scene that Chapter2Test builds: GoNow's start, the
 * buttons and mode switch, passing and restarting, pause and resume, the props of levels 4 to 8,
 * and level 9's two endings. Each test positions boxes or props, advances time with Run and
 * asserts where things end up, finishing with no logged errors.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Chapter2Tests : Chapter2Test
{
    [Fact]
    public void GoNowZoomsInAndStartsTheLevelTheMapHeightGives()
    {
        Build(1);
        // Before GoNow is clicked the picker shows, the buttons are hidden and gravity is 0, so
        // the boxes stay put.
        UnityHost.Frame();
        Assert.True(levelAll.activeSelf);
        Assert.False(left.gameObject.activeSelf || view.CandoMove);
        Assert.Equal(0, Gravity(yellow));

        goNow.OnclickNow();
        Run(3.5f);

        // The map sits at MapY(1) = 1.2, so level 1 is the one that starts.
        Assert.Equal(1, gm.NowLevle);
        Assert.Equal(1.1f, cam.orthographicSize, 3);
        Assert.False(levelAll.activeSelf || goNow.gameObject.activeSelf || cx.activeSelf);
        Assert.True(left.gameObject.activeSelf && right.gameObject.activeSelf && view.CandoMove);
        Assert.Equal(1, Gravity(yellow));
        Assert.Equal(1, Gravity(green));
        Assert.Equal("尝试同时按住屏幕两边", hint2.text);
        Assert.Empty(errors);
    }

    [Fact]
    public void ButtonsSlideTheBoxesTheirRaysAllowAndBothSwitchTheMode()
    {
        Play(1);
        GameObject wall = Make("Wall", typeof(BoxCollider2D));
        wall.layer = 8;
        wall.transform.localScale = Vector3.one * 0.2f;
        // Scale 0.2 spans the wall from -1.31 to -1.11, 0.01 left of yellow's edge at -1.1.
        Place(wall, -1.21f, 0);

        Press(left);
        Run(0.5f);
        Release(left);
        // The wall holds yellow at -1 while green moves 0.5 left in 0.5 s.
        Assert.Equal(-1f, yellow.transform.position.x, 3);
        Assert.Equal(0.5f, green.transform.position.x, 2);

        PressBoth();
        Run(2.6f);
        Assert.Equal(1, view.statics);
        Assert.Equal(-1, Gravity(yellow));
        Assert.Equal(1, Gravity(green));
        Assert.Equal(60f, sanjiao.transform.eulerAngles.z, 2);
        Assert.Equal(5f, view.Light_Yellow1.transform.position.y, 3);
        Assert.True(view.CandoMove && view.CandoChange);

        UnityHost.SetKey(KeyCode.A, true);
        Run(0.2f);
        UnityHost.SetKey(KeyCode.A, false);
        // After the switch, the A key takes yellow to -1.2, past where the wall stopped it before.
        Assert.Equal(-1.2f, yellow.transform.position.x, 2);
        Assert.Empty(errors);
    }

    [Fact]
    public void TouchingBoxesPassToTheNextLevelAndLeavingTheBoundsRestartsIt()
    {
        Play(1);
        // Yellow at 0.8 meets green at the shared edge 0.9, so level 1 passes; the map then sits
        // at MapY(2) = 3.7.
        Place(yellow, 0.8f, 0);
        Run(4f);

        Assert.Equal(MapY(2), map.transform.position.y, 3);
        Assert.Equal(2, gm.NowLevle);
        Assert.True(save.ReadLoad2() >= 3);
        // Passing puts yellow back at its start, (-1, 0, 0).
        Assert.Equal(new Vector3(-1, 0, 0), yellow.transform.position);
        Assert.Equal(0.234344f, levels[2].transform.localScale.x, 4);
        Assert.True(view.CandoMove && view.CandoChange);
        Assert.Equal(1, Gravity(green));

        // x 30 is out of bounds: the restart keeps level 2, plays fail and resets green.
        Place(green, 30, 0);
        Run(3f);

        Assert.Equal(MapY(2), map.transform.position.y, 3);
        Assert.Equal("fail", music.audioSource1.clip.name);
        Assert.Equal(new Vector3(1, 0, 0), green.transform.position);
        Assert.Equal(180f, green.transform.eulerAngles.z, 2);
        Assert.Equal(1, Gravity(green));
        Assert.True(view.CandoMove && view.CandoChange);
        Assert.Empty(errors);
    }

    [Fact]
    public void PauseShowsTheOpenLevelsAndResumeRestartsTheLevel()
    {
        StoreProgress2(4);
        Play(3);
        Place(yellow, -0.5f, 0);

        view.ZhanTing();
        Run(1.1f);
        Assert.True(levelAll.activeSelf);
        Assert.False(left.gameObject.activeSelf || view.CandoMove);
        Assert.Equal(1.56f, cam.orthographicSize, 3);
        // Level 4 is tinted (225, 255, 255) and level 5 grey (96, 96, 96), split at the stored 4.
        Assert.Equal<Color>(new Color32(225, 255, 255, 255), levels[4].GetComponent<SpriteRenderer>().color);
        Assert.Equal<Color>(new Color32(96, 96, 96, 255), levels[5].GetComponent<SpriteRenderer>().color);

        // A second ZhanTing resumes by restarting: yellow returns from -0.5 to -1 and the view
        // plays fail2.
        view.ZhanTing();
        Run(2.5f);
        Assert.Equal(new Vector3(-1, 0, 0), yellow.transform.position);
        Assert.False(levelAll.activeSelf);
        Assert.True(left.gameObject.activeSelf && view.CandoMove);
        Assert.Equal("fail2", view.GetComponent<AudioSource>().clip.name);
        Assert.Empty(errors);
    }

    [Fact] // level 4
    public void Level4ModeSwitchTurnsAndSwapsThePropsAndTheBoxRidesOne()
    {
        Play(4);
        // box2 gets a collider so yellow, placed over it at x 1.38, rides it.
        box2.AddComponent<BoxCollider2D>();
        Place(yellow, 1.38f, 0);
        Place(green, 1, 1);
        UnityHost.Frame();

        PressBoth();
        Run(1.5f);

        // The switch turns box1 to 90 and swaps the x of box2 and box3, carrying yellow to -1.38;
        // the restart below undoes both.
        Assert.Equal(90f, box1.transform.eulerAngles.z, 2);
        Assert.Equal(-1.38f, box2.transform.position.x, 3);
        Assert.Equal(1.38f, box3.transform.position.x, 3);
        Assert.Equal(-1.38f, yellow.transform.position.x, 2);

        Place(green, 1, -1.6f);
        Run(3f);
        Assert.Equal(0f, box1.transform.eulerAngles.z, 2);
        Assert.Equal(1.38f, box2.transform.position.x, 3);
        Assert.Equal(-1.38f, box3.transform.position.x, 3);
        Assert.Empty(errors);
    }

    [Fact] // level 5
    public void Level5OutlinePieceTurnsIntoABoxThatLeavesWithTheLevel()
    {
        Play(5);
        // x -1.35 is left of -1.3, so the piece starts and moving is locked.
        Place(yellow, -1.35f, -0.6f);
        Run(0.2f);
        Assert.False(view.CandoMove);

        Run(4.6f);
        GameObject made = GameObject.Find("XuxianBox(Clone)");
        // The made box appears at x 0.5, Bboxs's x, with gravity 1.
        Assert.Equal(new Vector3(0.5f, 1.18f, 0), made.transform.position);
        Assert.Equal(1, Gravity(made));
        Assert.False(outline.gameObject.activeSelf);
        Assert.True(view.CandoMove);

        map.transform.position = new Vector3(0, MapY(6), 0);
        Run(0.1f);
        // Moving the map to MapY(6) = 14 removes the box; Unity's object test reads false once it
        // is destroyed.
        Assert.False(made);
        Assert.Empty(errors);
    }

    [Fact] // level 6
    public void Level6SwitchPressedByABoxSwapsWhichPlatformsAreSolid()
    {
        Play(6);
        Level6yuanjiao s = Level6Switch(out GameObject[] p);
        Place(yellow, 0, -0.45f);
        Run(0.1f);
        Assert.True(Pressed(s, p));
        Assert.Empty(errors);
    }

    [Fact] // level 7
    public void Level7SwitchMakesBothPlatformsPassableWhilePressed()
    {
        Play(7);
        GameObject a = Platform("7_2", 7, true), b = Platform("7_3", 7, true);
        var s = Prop("Level7", 7, 0, -0.6f, typeof(SpriteRenderer), typeof(BoxCollider2D)).AddComponent<Level7>();
        s.transform.localScale = Vector3.one * 0.2f;
        s.GetComponent<BoxCollider2D>().isTrigger = true;
        (s.on, s.off, s.level7_2, s.level7_3) = (Color.green, Color.gray, a, b);

        Place(yellow, 0, -0.45f);
        Run(0.1f);
        Assert.Equal(Color.green, s.GetComponent<SpriteRenderer>().color);
        Assert.True(a.GetComponent<BoxCollider2D>().isTrigger && b.GetComponent<BoxCollider2D>().isTrigger);
        Assert.Equal(0.3f, b.GetComponent<SpriteRenderer>().color.a, 3);

        // Taking yellow off releases the switch and makes both platforms solid again.
        Place(yellow, -1, 0);
        Run(0.1f);
        Assert.Equal(Color.gray, s.GetComponent<SpriteRenderer>().color);
        Assert.False(a.GetComponent<BoxCollider2D>().isTrigger || b.GetComponent<BoxCollider2D>().isTrigger);
        Assert.Equal(1f, b.GetComponent<SpriteRenderer>().color.a, 3);
        Assert.Empty(errors);
    }

    [Fact] // level 8
    public void Level8ModeSwitchTurnsAndShrinksTheBoxAndARestartRestoresItsSize()
    {
        Play(8);
        PressBoth();
        Run(2.6f);
        Assert.Equal(45f, box8.transform.eulerAngles.z, 2);
        // The switch turns box8 to 45 and shrinks it by 0.04, from 0.9083357 to 0.8683357; a
        // restart restores the size.
        Assert.Equal(0.8683357f, box8.transform.localScale.x, 4);
        Assert.True(ViewContorl.Level8NowStatic);

        Place(green, 1, -1.6f);
        Run(3f);
        Assert.Equal(0.9083357f, box8.transform.localScale.x, 4);
        Assert.Empty(errors);
    }

    [Fact]
    public void Level9BoxesMeetShatterTheTriangleAndItsRestoreEndsTheChapter()
    {
        Play(9);
        save.save(9);
        // Holding right for 0.9 s brings the boxes together; 5.5 s more covers the triangle's
        // restore.
        Press(right);
        Run(0.9f);
        Release(right);
        Run(5.5f);
        Assert.True(nowEnd.NowHuifu && view.CandoMove);
        // The restored triangle is 0.5 against its built 0.4, and the boxes have swapped sides.
        Assert.Equal(0.5f, sanjiao.transform.localScale.x, 3);
        Assert.Equal(new Vector3(1, 0, 0), yellow.transform.position);
        Assert.Equal(new Vector3(-1, 0, 0), green.transform.position);

        // Placing the triangle at (1, 0.25) ends the chapter within 4.5 s: picker shown, moving
        // off, build index 5 loaded.
        Place(sanjiao, 1, 0.25f);
        Run(4.5f);
        Assert.True(levelAll.activeSelf);
        Assert.False(view.CandoMove);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Assert.Empty(errors);
    }

    [Fact] // the gap ending
    public void Level9GapOf4Point8EndsTheChapterOnce()
    {
        Play(9);
        Press(right);
        Run(0.9f);
        Release(right);
        Run(5.5f);
        // Centres at ±2.4 give the 4.8 gap.
        Place(yellow, 2.4f, 0);
        Place(green, -2.4f, 0);
        Run(5.5f);
        Assert.Equal(0f, endText.color.a);
        Assert.True(levelAll.activeSelf);
        Assert.Empty(errors);
    }
}
