/*
 * Tests the map workshop. MenuManger lists saved maps and opens, creates, deletes or leaves them.
 * CreatMap paints and erases grid blocks under the held mouse and stores them as JSON under
 * CreatMap_Data. CreatViewContorl and CreatOnbutton run try mode with the two players. The
 * constructor builds one full workshop per test, with the three manager components on
 * GameMangerNo2 and fields wired by tuple assignment; CreatMap stays disabled until a map is
 * opened. Open goes through the new-file menu, and Hold paints or erases at a world point through
 * the mouse. Labels, Cells and Blocks turn lists, saved files and placed blocks into strings for
 * the asserts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static System.FormattableString;

/// <summary>The map workshop (scene 4): menu, map file, painting grid, try and leave.</summary>
public class WorkshopTests : SceneTest
{
    MenuManger menu;
    CreatMap map;
    CreatViewContorl view;
    CreatMapManger manager;
    Camera cam;
    GameObject a, b, mapPar, cannac, mapNum, allMenu, newFile, mapButton, left, right, huabi, jieshu, delMenu, delMenu2;
    Toggle toggle;

    public WorkshopTests()
    {
        // The camera starts at x -7.99 on the menu. Opening a map moves it to 0.2, and BackMenu
        // returns it here.
        cam = MainCamera(new Vector3(-7.99f, 0, -10));
        cam.orthographicSize = 1.1f;
        GameObject g = Make("GameMangerNo2");
        map = g.AddComponent<CreatMap>();
        // CreatMap starts disabled, and opening a map enables it.
        map.enabled = false;
        view = g.AddComponent<CreatViewContorl>();
        manager = g.AddComponent<CreatMapManger>();
        // The players start at x -1 and 1, the same positions a try round restores when it ends.
        a = Player("PlayerA", -1);
        b = Player("PlayerB", 1);
        left = Arrow("lefe");
        right = Arrow("right");
        (mapPar, huabi, jieshu, allMenu, mapButton) = (Make("MapPar"), Make("Huabi"), Make("Jieshu"), Make("AllMenu"), Make("MapButton"));
        (cannac, mapNum, delMenu, delMenu2) = (Make("Cannac"), Make("CreatMapNum"), Make("DeletMenu"), Make("Deletmenu2"));
        newFile = Make("NewFile");
        Child(newFile, "Box");
        // mapBox goes through UnityHost.MakePrefab and becomes CreatMap's block prefab.
        GameObject panel = Make("Panel"), box = UnityHost.MakePrefab(Make("mapBox"));
        // These start hidden, and the tests check which of them become active.
        foreach (GameObject o in new[] { jieshu, mapButton, newFile, delMenu, delMenu2, panel }) o.SetActive(false);
        (map.HuabiCannve, map.mapBox, map.Jieshu, map.text, map.Panel, map.MapPar) = (huabi, box, jieshu, Add<Text>("Tip"), panel, mapPar);
        (map.PlayerA, map.PlayerB, map.LeftButton, map.RightButton, map.creatView) = (a, b, left, right, view);
        (view.YellowBox, view.GreedBox, view.Sanjiao, view.creatMap, view.CreatMaps) = (a, b, Make("Sanjiao"), map, allMenu);
        (view.DeletMenu, view.Deletmenu2, view.left, view.right) = (delMenu, delMenu2, left, right);
        (manager.ViewContorl, manager.viewContorl, manager.Ared, manager.Bbuld, manager.backimage) = (view, view, a, b, Add<Image>("Back"));
        // The Toggle starts on, and with it on, painting autosaves.
        // WithAutosaveOffOnlySaveWritesTheMap switches it off.
        toggle = Make("Toggle", typeof(Toggle), typeof(OnDoToggle)).GetComponent<Toggle>();
        // The enddo collider at (3, 0.5) ends a try round once a player is moved onto it.
        Add<enddo>("End", e => e.cr = map).gameObject.AddComponent<BoxCollider2D>().transform.position = new Vector3(3, 0.5f, 0);
        menu = Add<MenuManger>("MenuManger", m =>
        {
            (m.AllMenu, m.text, m.MenuBox, m.NewFile, m.MapButton, m.Mapset, m.MapSet) = (allMenu, Add<Text>("Name"), Labelled("MapBox", 3), newFile, mapButton, Make("Mapset"), g);
            (m.creatmap, m.CreatMapNum, m.Cannac, m.newbox, m.creatMapManger, m.shuru) = (map, mapNum, cannac, Labelled("Entry", 1), manager, Add<Text>("Shuru"));
        });
    }

    /// <summary>
    /// A Box-tagged player with a 0.2 by 0.2 collider and a No2Contorl that starts disabled. Try
    /// mode enables it.
    /// </summary>
    GameObject Player(string name, float x)
    {
        GameObject p = Make(name, typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(No2Contorl));
        (p.tag, p.transform.position, p.GetComponent<BoxCollider2D>().size) = ("Box", new Vector3(x, 0, 0), new Vector2(0.2f, 0.2f));
        (p.GetComponent<No2Contorl>().iscygf, p.GetComponent<No2Contorl>().enabled) = (true, false);
        return p;
    }

    /// <summary>
    /// Reads view, manager, a and b as it wires the arrow, so it must run after those fields are
    /// assigned.
    /// </summary>
    GameObject Arrow(string name) => Add<CreatOnbutton>(name, c => (c.ViewContorl, c.gameManger, c.Ared, c.Bbuld) = (view, manager, a, b)).gameObject;

    static GameObject Child(GameObject parent, string name, params Type[] types)
    {
        GameObject c = Make(name, types);
        c.transform.parent = parent.transform;
        return c;
    }

    // A list prefab: Onclike on the root, its label the Text at the given depth.
    static GameObject Labelled(string name, int depth)
    {
        GameObject root = Make(name, typeof(Onclike)), at = root;
        // With depth 1 the Text sits directly under the root. Each extra level adds a Node in
        // between, so MenuBox at depth 3 has two Nodes above its Text.
        for (int i = 1; i < depth; i++) at = Child(at, "Node");
        root.GetComponent<Onclike>().text = Child(at, "Text", typeof(Text)).GetComponent<Text>();
        return UnityHost.MakePrefab(root);
    }

    /// <summary>
    /// Takes the first Text under each direct child and sorts the labels, so the asserts do not
    /// depend on list order.
    /// </summary>
    static string[] Labels(GameObject list) => list.transform.Cast<Transform>().Select(t => t.GetComponentInChildren<Text>().text).OrderBy(s => s).ToArray();
    static Onclike Entry(GameObject list, string label) => list.transform.GetComponentsInChildren<Onclike>().First(o => o.text.text == label);
    string MapFile(string name) => Path.Combine(dataPath, "CreatMap_Data", name + ".json");
    /// <summary>
    /// Loads the saved map and joins its points as x:y with at most two decimals in invariant
    /// culture. A new map holds only the 150:150 placeholder.
    /// </summary>
    string Cells(string name) => string.Join(" ", map.LoadMap(name).Select(p => Invariant($"{p.x:0.##}:{p.y:0.##}")));
    /// <summary>
    /// Uses the same format for the blocks under MapPar, in child order, so placed and saved cells
    /// can be compared.
    /// </summary>
    string Blocks() => string.Join(" ", mapPar.transform.Cast<Transform>().Select(t => Invariant($"{t.position.x:0.##}:{t.position.y:0.##}")));

    /// <summary>
    /// Opens the new-file dialog, types the name, confirms, then waits 1.1 s for the workshop to
    /// switch to the map.
    /// </summary>
    void Open(string name)
    {
        menu.NewFileNow();
        menu.shuru.text = name;
        menu.NewFilePlay();
        Run(1.1f);
    }

    /// <summary>
    /// Moves the mouse to the screen point of (x, y) seen through the camera, then holds button 0
    /// for the given time (0.1 s by default) and releases. Whether this paints or erases depends on
    /// Huabi or Xiangpicha being called first.
    /// </summary>
    void Hold(float x, float y, float seconds = 0.1f)
    {
        UnityHost.SetMousePosition(cam.WorldToScreenPoint(new Vector3(x, y, 0)));
        UnityHost.SetMouseButton(0, true);
        Run(seconds);
        UnityHost.SetMouseButton(0, false);
    }

    static void Press(GameObject arrow, bool down)
    {
        if (down) arrow.GetComponent<CreatOnbutton>().OnPointerDown(new PointerEventData());
        else arrow.GetComponent<CreatOnbutton>().OnPointerUp(new PointerEventData());
    }

    [Fact]
    public void StartAndShuaxinListEverySavedMap()
    {
        CreatMap.SaveMap("[]", "m1");
        CreatMap.SaveMap("[]", "m2");
        UnityHost.Frame();
        // Both lists are filled on start from the saved files. Shuaxin refreshes them after m3 is
        // saved.
        Assert.Equal(new[] { "m1", "m2" }, Labels(cannac));
        Assert.Equal(new[] { "m1", "m2" }, Labels(mapNum));

        CreatMap.SaveMap("[]", "m3");
        menu.Shuaxin();
        UnityHost.Frame();
        Assert.Equal(new[] { "m1", "m2", "m3" }, Labels(cannac));
        Assert.Equal(new[] { "m1", "m2", "m3" }, Labels(mapNum));
        // mapNum entries are laid out 0.6 apart from x -10, so three maps sit at -10, -9.4 and
        // -8.8.
        Assert.Equal(new[] { -10f, -9.4f, -8.8f }, mapNum.transform.Cast<Transform>().Select(t => MathF.Round(t.position.x, 2)).OrderBy(x => x));
        Assert.Empty(errors);
    }

    [Fact]
    public void NewFilePlayCreatesTheTypedMapWithThePlaceholder()
    {
        UnityHost.Frame();
        menu.NewFileNow();
        Assert.True(newFile.activeSelf);
        Assert.False(allMenu.activeSelf);

        // The typed name castle.map gives the file name castle, because names stop at the first
        // dot.
        menu.shuru.text = "castle.map";
        menu.NewFilePlay();
        Run(1.1f);
        Assert.False(newFile.activeSelf);
        Assert.True(mapButton.activeSelf && map.enabled);
        Assert.Equal("castle", map.NowFileNmae);
        view.Save();
        // A newly created map stores only the placeholder and places no block.
        Assert.Equal("150:150", Cells("castle"));
        Assert.Equal("", Blocks());
        Assert.Equal(0.2f, cam.transform.position.x, 3);
        Assert.Empty(errors);
    }

    [Fact]
    public void HeldMousePaintsThenErasesWithAutosave()
    {
        UnityHost.Frame();
        Open("p");
        map.Huabi();
        Hold(0.5f, 0.3f);
        Assert.Equal("0.5:0.3", Blocks());
        Assert.Equal("150:150 0.5:0.3", Cells("p"));

        // While Panel is shown, holding the mouse neither paints nor erases. Once Panel is hidden,
        // the erase removes the block and autosave rewrites the file.
        map.Panel.SetActive(true);
        Hold(0.5f, 0.3f);
        map.Xiangpicha();
        Hold(0.5f, 0.3f);
        Assert.Equal("0.5:0.3", Blocks());
        map.Panel.SetActive(false);
        Hold(0.5f, 0.3f);
        Assert.Equal("", Blocks());
        Assert.Equal("150:150", Cells("p"));
        Assert.Empty(errors);
    }

    [Fact]
    public void ListEntryOpensTheSavedMap()
    {
        CreatMap.SaveMap("[{\"x\":150.0,\"y\":150.0},{\"x\":0.5,\"y\":0.3},{\"x\":-1.0,\"y\":0.2}]", "m");
        UnityHost.Frame();
        Entry(cannac, "m").OnDoButton();
        // Opening from the list places every saved point as a block, the 150:150 placeholder
        // included, unlike a newly created map.
        Run(1.7f);
        Assert.Equal("150:150 0.5:0.3 -1:0.2", Blocks());
        Assert.False(allMenu.activeSelf);
        Assert.True(mapButton.activeSelf && map.enabled);
        Assert.Equal("m", map.NowFileNmae);
        Assert.Empty(errors);
    }

    [Fact]
    public void DeleteButtonAndDeleteFilesRemoveTheMap()
    {
        CreatMap.SaveMap("[]", "m1");
        CreatMap.SaveMap("[]", "m2");
        Run(0.1f);
        // DeletButton marks m1 and shows both confirmation menus. DeleteFiles then removes the
        // file, refreshes both lists and hides the menus.
        Entry(cannac, "m1").DeletButton();
        Assert.True(delMenu.activeSelf && delMenu2.activeSelf);

        menu.DeleteFiles();
        Run(1.1f);
        Assert.False(File.Exists(MapFile("m1")));
        Assert.Equal(new[] { "m2" }, Labels(cannac));
        Assert.Equal(new[] { "m2" }, Labels(mapNum));
        Assert.False(delMenu.activeSelf || delMenu2.activeSelf);
        Assert.Empty(errors);
    }

    [Fact]
    public void NowPlayTriesTheMapUntilEnddoIsTouched()
    {
        UnityHost.Frame();
        Open("t");
        // NowPlay enables both players' controls with gravity 1, shows the arrows and Jieshu, and
        // hides Huabi.
        map.NowPlay();
        UnityHost.Frame();
        Assert.True(map.NowPlayB && view.CandoMove && left.activeSelf && right.activeSelf && jieshu.activeSelf);
        Assert.False(huabi.activeSelf);
        Assert.True(a.GetComponent<No2Contorl>().enabled && b.GetComponent<No2Contorl>().enabled);
        Assert.Equal(1, a.GetComponent<Rigidbody2D>().gravityScale);

        // Half a second on the right arrow moves both players about 0.5 to the right: -1 to -0.5
        // and 1 to 1.5.
        Press(right, true);
        Run(0.5f);
        Press(right, false);
        Assert.Equal(-0.5f, a.transform.position.x, 1);
        Assert.Equal(1.5f, b.transform.position.x, 1);

        // Putting PlayerA on enddo ends the round. Try state goes off, the controls are disabled,
        // gravity becomes 0 and both players return to x -1 and 1.
        a.transform.position = new Vector3(3, 0.5f, 0);
        UnityHost.Frame();
        Assert.False(map.NowPlayB || view.CandoMove || left.activeSelf || jieshu.activeSelf);
        Assert.True(huabi.activeSelf);
        Assert.False(a.GetComponent<No2Contorl>().enabled);
        Assert.Equal(0, b.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(new Vector3(-1, 0, 0), a.transform.position);
        Assert.Equal(new Vector3(1, 0, 0), b.transform.position);
        Assert.Empty(errors);
    }

    [Fact]
    public void BackMenuClearsTheMapAndGoBackLoadsSceneTwoForRowOne()
    {
        // With rowint 1, GoBack loads scene 2 and sets rowint to 3. Any other row loads scene 3.
        cygfTest cygf = Add<cygfTest>("cygfTest", c => c.rowint = 1);
        UnityHost.Frame();
        Open("q");
        map.Huabi();
        Hold(0.5f, 0.3f);
        // BackMenu clears the placed blocks, keeps the saved map in the list and returns the
        // camera to x -7.99.
        menu.BackMenu();
        Run(1.1f);
        Assert.Equal("", Blocks());
        Assert.False(mapButton.activeSelf);
        Assert.True(allMenu.activeSelf);
        Assert.Equal(new[] { "q" }, Labels(cannac));
        Assert.Equal(-7.99f, cam.transform.position.x, 3);

        menu.GoBack();
        Run(0.6f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(3, cygf.rowint);
        Assert.Empty(errors);
    }

    [Fact]
    public void GoBackLoadsSceneThreeForAnyOtherRow()
    {
        Add<cygfTest>("cygfTest");
        UnityHost.Frame();
        menu.GoBack();
        Run(0.6f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Empty(errors);
    }

    [Fact]
    public void PaintingSnapsToTheGridInsideTheColumnAndSkipsTakenCells()
    {
        UnityHost.Frame();
        Open("r");
        map.Huabi();
        // 0.5234, 0.3171 snaps to 0.5, 0.3, and 0.54, 0.26 falls in that same cell, so it is
        // skipped. x 2.3 and -2.2 lie outside the column and place nothing, while -2.1 and 2.2 are
        // inside.
        Hold(0.5234f, 0.3171f);
        Hold(0.54f, 0.26f);
        Hold(2.3f, 0.1f);
        Hold(-2.2f, 0.1f);
        Hold(-2.1f, 0.1f);
        Hold(2.2f, -0.4f);
        Hold(2.2f, 0.1f);
        Assert.Equal("0.5:0.3 -2.1:0.1 2.2:-0.4 2.2:0.1", Blocks());
        Assert.Equal("150:150 0.5:0.3 -2.1:0.1 2.2:-0.4 2.2:0.1", Cells("r"));

        map.Xiangpicha();
        // Erasing at 2.2, 0.1 removes only that block, and the autosaved file drops it too.
        Hold(2.2f, 0.1f);
        Assert.Equal("0.5:0.3 -2.1:0.1 2.2:-0.4", Blocks());
        Assert.Equal("150:150 0.5:0.3 -2.1:0.1 2.2:-0.4", Cells("r"));
        Assert.Empty(errors);
    }

    [Fact]
    public void WithAutosaveOffOnlySaveWritesTheMap()
    {
        // With autosave off, painting leaves the file at its new-map content until view.Save is
        // called.
        toggle.isOn = false;
        UnityHost.Frame();
        Open("s");
        map.Huabi();
        Hold(0.5f, 0.3f);
        Assert.Equal("150:150", Cells("s"));

        view.Save();
        Assert.Equal("150:150 0.5:0.3", Cells("s"));
        // NowSaveGame writes the current map under the name hi.
        map.NowSaveGame();
        Assert.Equal("150:150 0.5:0.3", Cells("hi"));
        Assert.Empty(errors);
    }

    [Fact]
    public void LabelsStopAtTheFirstDotAndDeletingAMissingFileChangesNothing()
    {
        CreatMap.SaveMap("[]", "a.b");
        // A saved a.b is listed as a, and a .meta file is not listed at all.
        File.WriteAllText(MapFile("x") + ".meta", "");
        Run(0.1f);
        Assert.Equal(new[] { "a" }, Labels(cannac));
        Assert.Equal(new[] { "a" }, Labels(mapNum));

        // Deleting by the label a targets a file that is not there. a.b stays, the list is
        // unchanged, the delete menus stay open and no exception is logged.
        Entry(cannac, "a").DeletButton();
        menu.DeleteFiles();
        Run(1.1f);
        Assert.True(File.Exists(MapFile("a.b")));
        Assert.Equal(new[] { "a" }, Labels(cannac));
        Assert.True(delMenu.activeSelf && delMenu2.activeSelf);
        Assert.Empty(errors);
    }

    [Fact]
    public void AMapRoundTripsThroughItsFile()
    {
        UnityHost.Frame();
        Open("rt");
        map.Huabi();
        Hold(0.5f, 0.3f);
        Hold(-1f, 0.2f);
        menu.BackMenu();
        Run(1.1f);
        Assert.Equal("", Blocks());

        // The map is reopened from the mapNum list through OnButtonDo, rather than through
        // cannac's OnDoButton.
        Entry(mapNum, "rt").OnButtonDo();
        Run(1.7f);
        Assert.Equal("150:150 0.5:0.3 -1:0.2", Blocks());
        map.Xiangpicha();
        // A 0.02 s hold is enough to erase one block, and the file loses the point as well.
        Hold(0.5f, 0.3f, 0.02f);
        Assert.Equal("150:150 -1:0.2", Blocks());
        Assert.Equal("150:150 -1:0.2", Cells("rt"));
        Assert.Empty(errors);
    }

    [Fact]
    public void TryArrowsSwapModeBoundsEndTheRoundAndZhanTingPauses()
    {
        UnityHost.Frame();
        Open("z");
        map.NowPlay();
        view.OnPlays();
        UnityHost.Frame();
        // ZhanTing pauses. After 1.1 s movement and both arrows are off and the camera has zoomed
        // to size 1.56. A second call resumes.
        view.ZhanTing();
        Run(1.1f);
        Assert.False(view.CandoMove || left.activeSelf || right.activeSelf);
        Assert.Equal(1.56f, cam.orthographicSize, 3);
        view.ZhanTing();
        Run(1.1f);
        Assert.True(view.CandoMove && left.activeSelf && right.activeSelf);

        // Pressing both arrows together sets statics to 1. After 2.1 s CandoChange is set and
        // PlayerA's gravity is flipped to -1.
        Press(left, true);
        Press(right, true);
        Run(0.1f);
        Press(left, false);
        Press(right, false);
        Assert.Equal(1, view.statics);
        Run(2.1f);
        Assert.True(view.CandoChange);
        Assert.Equal(-1, a.GetComponent<Rigidbody2D>().gravityScale);
        // Each pass sets and clears Space before stepping a frame, and after two passes statics is
        // 2.
        for (int i = 0; i < 2; i++)
        {
            UnityHost.SetKey(KeyCode.Space, true);
            UnityHost.SetKey(KeyCode.Space, false);
            UnityHost.Frame();
        }
        Assert.Equal(2, view.statics);
        Run(2.1f);

        // PlayerB at y -2 is out of bounds. NowEnd is set and its Rigidbody2D is removed. 2.5 s
        // later PlayerB stands at (1, 0), turned 180 degrees, with a body again and NowEnd
        // cleared.
        b.transform.position = new Vector3(1, -2, 0);
        UnityHost.Frame();
        Assert.True(view.NowEnd);
        Assert.Null(b.GetComponent<Rigidbody2D>());
        Run(2.5f);
        Assert.Equal(new Vector3(1, 0, 0), b.transform.position);
        Assert.Equal(180f, b.transform.eulerAngles.z, 2);
        Assert.NotNull(b.GetComponent<Rigidbody2D>());
        Assert.False(view.NowEnd);
        Assert.Empty(errors);
    }
}
