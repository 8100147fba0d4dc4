/*
 * Covers the scene routes of the menus and chapter screens. Next, InCyGF, ScanneChange, GOBakcNo1
 * and GoJiaocNo1 must load their scenes, and several of them also set cygfTest.rowint. CtrlManager
 * must place or slide the camera on entry according to rowint. cygfTest is kept with
 * DontDestroyOnLoad or rides on the InCyGF music object, so rowint carries across loads.
 * Charep1Music and Chapter2 build the two recurring setups and return the pieces the tests drive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneChangeTests : SceneTest
{
    [Fact]
    public void NextGoSlidesTheCameraDownAndLoadsSceneThree()
    {
        Camera cam = MainCamera(new Vector3(0, 0, -10));
        cygfTest cygf = Add<cygfTest>("cygfTest");
        Object.DontDestroyOnLoad(cygf);
        Add<YouMenu>("YouMenu");
        Next next = Add<Next>("Next");
        UnityHost.Frame();

        next.NextGo();
        // After 1.1 s the camera has slid down to y -4, rowint is 4 and build index 3 is active.
        Run(1.1f);

        Assert.Equal(-4f, cam.transform.position.y, 3);
        Assert.Equal(4, cygf.rowint);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Empty(errors);
    }

    [Fact]
    public void EachRouteLoadsItsSceneWithItsRowint()
    {
        cygfTest cygf = Charep1Music(out InCyGF gate);
        YouMenu menu = Add<YouMenu>("YouMenu");
        UnityHost.Frame();
        gate.GotoCygf();
        Run(0.4f);
        Assert.Equal((1, 4), (cygf.rowint, Active.buildIndex));
        Assert.True(menu.transform.localPosition.y < -2.5f);

        // Chapter2 builds a new set of objects after each load, because the previous set went away
        // with the old scene.
        var (change, click, _, _) = Chapter2();
        change.ChangeScanne();
        // ChangeScanne plays the dianji click at once, before the delayed load.
        Assert.True(click.isPlaying && click.clip.name == "dianji");
        Run(0.4f);
        Assert.Equal((2, 4), (cygf.rowint, Active.buildIndex));

        var (back, _, guochang, cam) = Chapter2();
        back.GoBackNo1();
        Run(0.9f);
        // GoBackNo1 gives rowint 6 and build index 2, with the camera raised to 6.2 by 0.9 s and
        // guochang hidden.
        Assert.Equal((6, 2, 6.2f), (cygf.rowint, Active.buildIndex, cam.transform.position.y));
        Assert.False(guochang.activeSelf);

        Chapter2().change.ChangeScanneNo1();
        UnityHost.Frame();
        Assert.Equal(1, Active.buildIndex);
        Add<GOBakcNo1>("GOBakcNo1").Doitno1();
        UnityHost.Frame();
        Assert.Equal("Charep1", Active.name);
        Add<GoJiaocNo1>("GoJiaocNo1").doit();
        UnityHost.Frame();
        Assert.Equal("Jiaochen2", Active.name);
        Assert.Empty(errors);
    }

    [Fact]
    public void CtrlManagerPicksTheCameraEntryByRowint()
    {
        cygfTest cygf = Add<cygfTest>("cygfTest");
        Object.DontDestroyOnLoad(cygf);
        // Loads scene 2, sets rowint, then adds a camera at (2, 1) and a CtrlManager. It runs 0.06
        // s so the entry placement has begun before returning the camera.
        Camera Enter(int rowint)
        {
            SceneManager.LoadScene(2);
            UnityHost.Frame();
            cygf.rowint = rowint;
            Camera cam = MainCamera(new Vector3(2, 1, -10));
            Add<CtrlManager>("CtrlManager");
            Run(0.06f);
            return cam;
        }

        // With rowint 3 the camera is at x 0 straight away.
        Assert.Equal(new Vector3(0, 1, -10), Enter(3).transform.position);
        Camera fromBelow = Enter(6);
        // With rowint 6 the camera starts below and slides up to (2, 0) within a second. With
        // rowint 4 it starts to the left and slides to (0, 1) within 0.3 s.
        Assert.InRange(fromBelow.transform.position.y, -2.82f, -1f);
        Run(1f);
        Assert.Equal(new Vector3(2, 0, -10), fromBelow.transform.position);
        Camera fromLeft = Enter(4);
        Assert.InRange(fromLeft.transform.position.x, -3f, -1f);
        Run(0.3f);
        Assert.Equal(new Vector3(0, 1, -10), fromLeft.transform.position);
        Assert.Empty(errors);
    }

    // cygfTest rides on the singleton music object (InCyGF's "单例音乐SkyCirlce").
    [Fact]
    public void InCyGFKeepsOneCygfTestAndOneBgmWhenItsSceneLoadsAgain()
    {
        cygfTest kept = Charep1Music(out _);
        UnityHost.Frame();
        // rowint is set to 6 before the reload so the kept instance can be told apart from a new
        // one.
        kept.rowint = 6;
        SceneManager.LoadScene(2);
        UnityHost.Frame();
        // A second setup in the reloaded scene. Afterwards exactly one cygfTest, the original, and
        // one AudioSource remain.
        Charep1Music(out _);
        Run(0.1f);
        Assert.Same(kept, Assert.Single(Object.FindObjectsOfType<cygfTest>()));
        Assert.Single(Object.FindObjectsOfType<AudioSource>());
        Assert.Equal(6, kept.rowint);
        Assert.Empty(errors);
    }

    static Scene Active => SceneManager.GetActiveScene();

    /// <summary>
    /// Builds the music object SkyCirlce with an AudioSource and a cygfTest, plus an InCyGF
    /// pointing at it and at an Image named cygf. Returns the object's cygfTest, and the InCyGF
    /// through gate.
    /// </summary>
    static cygfTest Charep1Music(out InCyGF gate)
    {
        GameObject bgm = Make("SkyCirlce", typeof(AudioSource), typeof(cygfTest));
        gate = Add<InCyGF>("InCyGF", g => { g.BGM = bgm; g.cygf = Make("cygf", typeof(Image)); });
        return bgm.GetComponent<cygfTest>();
    }

    /// <summary>
    /// Builds the chapter 2 screen: a camera, SetLevel's click source with its dianji clip,
    /// Scanego, and a ScanneChange with its Guodu image and guochang object. It then steps one
    /// frame so they start.
    /// </summary>
    static (ScanneChange change, AudioSource click, GameObject guochang, Camera cam) Chapter2()
    {
        Camera cam = MainCamera(new Vector3(0, 0, -10));
        AudioSource click = Add<AudioSource>("SetLevel");
        click.gameObject.AddComponent<SetLevel>().Dianji = Clip("dianji");
        Add<Scanego>("Scanego");
        GameObject guochang = Make("guochang");
        ScanneChange change = Add<ScanneChange>("ScanneChange", s => { s.Guodu = Add<Image>("Guodu"); s.guochang = guochang; });
        UnityHost.Frame();
        return (change, click, guochang, cam);
    }
}
