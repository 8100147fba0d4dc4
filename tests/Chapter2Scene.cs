/*
 * Builds chapter 2's scene in code for its tests: a camera, the two boxes, the map holding each
 * level's props, ten level markers, the save, music, level picker, play buttons and end handler,
 * all linked by field assignment. Build creates and links everything, Play adds one frame and
 * OnPlays, and the helpers place props, make level 6's switch, read its state and drive the
 * buttons. Prop positions follow MapY, so a prop shows where a test expects only while the map
 * sits at its level's height.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Chapter 2 (scene 3) as the scene wires it: the two boxes, the map (level L lies at y = MapY(L);
/// each level's props are children placed where they show at that level), the picker, the play
/// buttons "lefe"/"right", GoNow, SetLevel, Save, MusicCtrl, NowEnd and the level props.
/// </summary>
public abstract class Chapter2Test : SceneTest
{
    protected Camera cam;
    protected ViewContorl view;
    protected GameMangerNo2 gm;
    protected GameObject yellow, green, map, sanjiao, levelAll, cx, box1, box2, box3, box8;
    /// <summary>
    /// Ten markers, Level0 to Level9, so levels[n] belongs to level n; Build makes them children of
    /// LevelAll.
    /// </summary>
    protected GameObject[] levels = new GameObject[10];
    protected OnButton left, right;
    protected GoNowScanner goNow;
    protected Save save;
    protected MusicCtrl music;
    protected NowEnd nowEnd;
    protected Text hint2, endText;
    protected xuxian outline;

    /// <summary>
    /// Map height per level: MapY(1) = -1.3 + 2.5 = 1.2, MapY(3) = 6.2, MapY(4) = -1 + 10 = 9, so
    /// the step from 3 to 4 is 2.8 and every other step is 2.5.
    /// </summary>
    protected static float MapY(int level) => level <= 3 ? -1.3f + 2.5f * level : -1f + 2.5f * level;

    protected void Build(int level)
    {
        cam = MainCamera(new Vector3(0, 0, -10));
        // 1.56 is the size before GoNow's zoom; the GoNow test expects 1.1 after it and the pause
        // test expects 1.56 again.
        cam.orthographicSize = 1.56f;
        map = Make("Map");
        map.transform.position = new Vector3(0, MapY(level), 0);
        yellow = Box("A", -1);
        green = Box("B", 1);
        sanjiao = Make("Polygon", typeof(PolygonCollider2D));
        sanjiao.transform.position = new Vector3(0, 0.8f, 0);
        sanjiao.transform.localScale = Vector3.one * 0.4f;
        levelAll = Make("LevelAll");
        for (int i = 0; i < 10; i++)
        {
            levels[i] = Make("Level" + i, typeof(SpriteRenderer));
            levels[i].transform.SetParent(levelAll.transform);
        }
        Text T(string n) => Make(n, typeof(Text)).GetComponent<Text>();
        save = Add<Save>("Save");
        music = Make("MusicCtrl", typeof(AudioSource), typeof(AudioSource)).AddComponent<MusicCtrl>();
        music.clip = Clip("pass");
        music.clip5 = Clip("retry");
        music.clip6 = Clip("fail");
        SetLevel setLevel = Make("SetLevel", typeof(AudioSource)).AddComponent<SetLevel>();
        setLevel.Levels = levels;
        GameObject goNowObj = Make("GoNow");
        cx = Make("cx");
        view = Make("ViewContorl", typeof(AudioSource)).AddComponent<ViewContorl>();
        gm = Add<GameMangerNo2>("GameMangerNo2", g =>
        {
            g.ViewContorl = g.viewContorl = view;
            g.Ared = yellow;
            g.Bbuld = green;
            g.Map = map;
            g.Jiaocheng = T("Jiaocheng");
            g.Jiaocheng2 = hint2 = T("Jiaocheng2");
            g.Jiaocheng3 = T("Jiaocheng3");
        });
        box1 = Prop("Level4box1", 4, 0, 0.6f);
        box2 = Prop("Level4box2", 4, 1.38f, -0.2f);
        box2.transform.localScale = new Vector3(0.3f, 0.2f, 1);
        box3 = Prop("Level4box3", 4, -1.38f, -0.2f);
        box8 = Prop("Level8box", 8, 0, 0.6f);
        box8.transform.localScale = Vector3.one * 0.9083357f;
        // The prefab starts with gravity 0; tests find its copies by the name XuxianBox(Clone),
        // and the level 5 test expects the made one to end with gravity 1.
        GameObject prefab = UnityHost.MakePrefab(Make("XuxianBox", typeof(Rigidbody2D), typeof(Xuxian)));
        prefab.tag = "xuxian";
        prefab.GetComponent<Rigidbody2D>().gravityScale = 0;
        prefab.transform.localScale = Vector3.one * 0.1f;
        // The outline piece sits on level 5 at (-1.311, -0.601) as a trigger; tests expect it back
        // at y -0.601 after a restart.
        GameObject piece = Prop("xuxian", 5, -1.311f, -0.601f, typeof(BoxCollider2D));
        piece.transform.localScale = Vector3.one * 0.16f;
        piece.GetComponent<BoxCollider2D>().isTrigger = true;
        outline = piece.AddComponent<xuxian>();
        outline.Bboxs = Prop("Bboxs", 5, 0.5f, 1f);
        outline.XuxianBox = prefab;
        outline.viewContorl = view;
        view.YellowBox = yellow;
        view.GreedBox = green;
        view.Sanjiao = sanjiao;
        view.LevelAll = levelAll;
        view.NowLvevel = Make("NowLevel");
        view.Levels = levels;
        view.Light_Yellow1 = Make("Light_Yellow1");
        view.Light_Yellow2 = Make("Light_Yellow2");
        view.Light_Greed1 = Make("Light_Greed1");
        view.Light_Greed2 = Make("Light_Greed2");
        view.fail = Clip("fail2");
        // "lefe" is kept as the scene spells it.
        view.left = Button("lefe", out left);
        view.right = Button("right", out right);
        view.gameMangerNo2 = gm;
        view.Map = map;
        view.level4Box1 = box1;
        view.level4Box2 = box2;
        view.level4box3 = box3;
        view.level8box = box8;
        view.xuxian = outline;
        view.SetLevel = setLevel;
        view.Cygf = Make("Cygf");
        view.GoNow = goNowObj;
        view.zhanting = Make("zhanting");
        view.zhantingbutton = Make("zhantingbutton");
        view.save = save;
        goNow = goNowObj.AddComponent<GoNowScanner>();
        goNow.view = view;
        goNow.cx = cx;
        nowEnd = Add<NowEnd>("NowEnd", n =>
        {
            n.Sanjiao = sanjiao;
            n.A = yellow;
            n.B = green;
            n.gamemager = gm;
            n.viewContorl = n.viewCont = view;
            n.Light = Make("Light");
            n.end = endText = T("End");
            n.save = save;
        });
        foreach (GameObject b in new[] { yellow, green })
        {
            No2Contorl c = b.GetComponent<No2Contorl>();
            // 1 << 8 = 256, a mask holding layer 8 alone; the wall in the button test sits on that
            // layer.
            c.layer = 1 << 8;
            c.gameMangerNo2 = gm;
            c.viewContorl = view;
            c.nowend = nowEnd;
        }
    }

    /// <summary>Writes chapter 2's stored progress, as an earlier session would have.</summary>
    protected void StoreProgress2(int pass) =>
        File.WriteAllText(dataPath + "/savewlwzalone.dat", JsonUtility.ToJson(new SavePlayerData { Charper2_Pass = pass }));

    protected GameObject Prop(string name, int level, float x, float y, params System.Type[] components)
    {
        GameObject go = Make(name, components);
        go.transform.SetParent(map.transform);
        // Local y is shifted by MapY(level), so the prop shows at (x, y) only while the map sits
        // at that level: Level4box2 gets local y -0.2 - 9 = -9.2 and shows at -0.2 when the map is
        // at 9. The map's x is 0, so x carries over.
        go.transform.localPosition = new Vector3(x, y - MapY(level), 0);
        return go;
    }

    /// <summary>A platform that a switch makes solid or passable.</summary>
    protected GameObject Platform(string name, int level, bool solid)
    {
        // x 5 keeps every platform well away from the boxes at ±1 and the switch at 0; a trigger
        // collider is passable and drawn at alpha 0.3.
        GameObject p = Prop(name, level, 5, 0, typeof(SpriteRenderer), typeof(BoxCollider2D));
        p.GetComponent<BoxCollider2D>().isTrigger = !solid;
        p.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, solid ? 1 : 0.3f);
        return p;
    }

    protected Level6yuanjiao Level6Switch(out GameObject[] p)
    {
        // Order 5_2, 5_3, 6_1, 6_2 with solid flags true, false, true, false: the released pattern
        // that Pressed checks.
        p = new[] { Platform("5_2", 6, true), Platform("5_3", 6, false), Platform("6_1", 6, true), Platform("6_2", 6, false) };
        var s = Prop("Level6yuanjiao", 6, 0, -0.6f, typeof(SpriteRenderer), typeof(BoxCollider2D)).AddComponent<Level6yuanjiao>();
        s.transform.localScale = Vector3.one * 0.2f;
        s.GetComponent<BoxCollider2D>().isTrigger = true;
        (s.on, s.off, s.level5_2, s.level5_3, s.level6_1, s.level6_2) = (Color.green, Color.gray, p[0], p[1], p[2], p[3]);
        return s;
    }

    /// <summary>True when the switch shows pressed: 5_2 and 6_1 passable and faint, 5_3 and 6_2 solid.</summary>
    protected static bool Pressed(Level6yuanjiao s, GameObject[] p)
    {
        bool Solid(GameObject g) => !g.GetComponent<BoxCollider2D>().isTrigger;
        bool on = s.GetComponent<SpriteRenderer>().color == Color.green;
        // A swap left half done fails inside these asserts rather than returning a value.
        Assert.Equal(on, !Solid(p[0]) && Solid(p[1]) && !Solid(p[2]) && Solid(p[3]));
        Assert.Equal(on, p[0].GetComponent<SpriteRenderer>().color.a < 1);
        Assert.Equal(on ? 1f : 0.3f, p[3].GetComponent<SpriteRenderer>().color.a, 3);
        return on;
    }

    protected static void Place(GameObject go, float x, float y) => go.transform.position = new Vector3(x, y, 0);

    protected static float Gravity(GameObject go) => go.GetComponent<Rigidbody2D>().gravityScale;

    protected static void Press(params OnButton[] buttons)
    {
        // The handlers are called directly with null event data.
        foreach (OnButton b in buttons) b.OnPointerDown(null);
    }

    protected static void Release(params OnButton[] buttons)
    {
        foreach (OnButton b in buttons) b.OnPointerUp(null);
    }

    /// <summary>Both buttons held for one frame: one mode switch.</summary>
    protected void PressBoth()
    {
        Press(left, right);
        UnityHost.Frame();
        Release(left, right);
    }

    /// <summary>Builds the level, wakes the scene and starts play as GoNow's zoom ends.</summary>
    protected void Play(int level)
    {
        Build(level);
        UnityHost.Frame();
        // OnPlays is called directly, one frame after the build, instead of going through
        // GoNowScanner's OnclickNow.
        view.OnPlays();
    }

    GameObject Box(string name, float x)
    {
        GameObject b = Make(name, typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(No2Contorl));
        b.tag = "Box";
        Place(b, x, 0);
        // With the collider's default unit size, scale 0.2 makes each box 0.2 wide: starting at x
        // -1 and 1 they are 1.8 apart, and they touch once their centres are 0.2 apart.
        b.transform.localScale = Vector3.one * 0.2f;
        return b;
    }

    GameObject Button(string name, out OnButton button)
    {
        button = Add<OnButton>(name, o =>
        {
            // The buttons point at the same view, manager and boxes as the rest of the scene.
            o.ViewContorl = view;
            o.gameManger = gm;
            o.Ared = yellow;
            o.Bbuld = green;
        });
        return button.gameObject;
    }
}
