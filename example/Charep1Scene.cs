/*
 * Assembles the chapter-1 scene in code and returns its pieces in a Parts record. It creates the
 * camera, the kept cygfTest and Save, a Map holding ten levels with ground colliders derived from
 * Starts, the red and blue blocks, the tenth level's box, and the scripts, then fills each
 * script's public fields with objects made before it. The order of steps follows those references:
 * the blocks and the box exist before Ctrl wires them, Ying is made under Red before SquareSkill
 * finds it, and s.tenth is set in the map loop before the box is parented to it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds chapter 1's scene "Charep1" from the game's components, wired as the scene wires them:
/// objects named and tagged as the scripts look them up, inspector fields set. Only the objects
/// that chapter-1 play reaches. Everything wakes on the next UnityHost.Frame.
/// </summary>
public static class Charep1Scene
{
    /// <summary>The layer of the level geometry, the one the blocks' side rays test.</summary>
    public const int GroundLayer = 8;

    /// <summary>
    /// Block start positions (red x, y, blue x, y) per level, as Speen.DecideLevel(int) places
    /// them; the ground is laid under them.
    /// </summary>
    public static readonly float[,] Starts =
    {
        { -1.23f, -0.011f, 1.18f, -0.011f }, { -0.67f, -0.116f, 1.3f, -0.116f },
        { -1.516f, -0.167f, 1.427f, -0.154f }, { -1.02f, -0.131f, 0.843f, -0.362f },
        { -0.749f, -0.781f, 0.745f, -0.769f }, { -1.02f, -0.05f, 0.4f, 0.15f },
        { -1.005f, -0.473f, 1.32f, -0.51f }, { -1.831f, 0.071f, 1.86f, 0.09f },
        { -0.875f, 0.832f, 0.766f, 0.858f }, { -0.2f, 0.196f, 0.2f, 0.204f },
    };

    /// <summary>
    /// Every object and script Build creates that a driver needs; levels holds the AudioManager of
    /// each level-bar button, index 0 for level 1.
    /// </summary>
    public sealed class Parts
    {
        public Camera camera;
        public GameObject map, goin, red, blue, tenth;
        public Speen speen;
        public Contorl redCtrl, blueCtrl;
        public OnButtonPressed left, right;
        public Save save;
        public SquareSkill skill;
        public TopChoose bar;
        public AudioManager[] levels = new AudioManager[10];
        public TextHelp help;
        public MusicCtrl music;
        public LightMove lights;
        public MenuScene menu;
        public UIChange ui;
        public TatolAudioCtrl over;
        public TenCtrl tenCtrl;
        public TenAnim tenAnim;
        public TenBox tenBox;
        public CtrlManager ctrl;
        public cygfTest cygf;
    }

    /// <summary>
    /// Creates a named object carrying one component of type T; with a parent, SetParent(parent,
    /// false) keeps the new object's local position at zero under it.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// A one-second mono clip, 44100 samples at 44100 Hz, with no sample data written; it only
    /// gives the clip fields a non-null, named value.
    /// </summary>
    static AudioClip Clip(string name) => AudioClip.Create(name, 44100, 1, 44100, false);

    /// <summary>
    /// Setting transform.parent keeps the world position, unlike SetParent(parent, false) in Add,
    /// so the label stays at the world origin rather than at its parent's position.
    /// </summary>
    static Text Label(string name, Transform parent) => new GameObject(name, typeof(Text)) { transform = { parent = parent } }.GetComponent<Text>();

    /// <summary>
    /// Lays one ground collider on GroundLayer spanning x0 to x1 in the level's local x, with its
    /// top edge at world height top: the 0.2 scale gives a unit-size collider a half height of 0.1,
    /// and the extra 0.21 cancels the Map's y of 0.21. For level 1, top -0.111 puts the centre at
    /// local y -0.421, world -0.211, and the top edge at world -0.111.
    /// </summary>
    static void Ground(Transform level, float x0, float x1, float top)
    {
        var go = new GameObject("Ground", typeof(BoxCollider2D)) { layer = GroundLayer };
        go.transform.SetParent(level, false);
        go.transform.localPosition = new Vector3((x0 + x1) / 2f, top - 0.1f - 0.21f, 0f);
        go.transform.localScale = new Vector3(x1 - x0, 0.2f, 1f);
    }

    /// <summary>
    /// A free physics block tagged Box at world (x, y), created outside the Map, so moving the Map
    /// does not carry it.
    /// </summary>
    static GameObject Block(string name, float x, float y)
    {
        var go = new GameObject(name, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D)) { tag = "Box" };
        go.transform.position = new Vector3(x, y, 0f);
        go.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        return go;
    }

    public static Parts Build()
    {
        var s = new Parts();
        s.camera = Add<Camera>("Main Camera");
        s.camera.tag = "MainCamera";
        s.camera.transform.position = new Vector3(0f, 0f, -10f);
        // The same value Speen receives as CameraMax below.
        s.camera.orthographicSize = 1.11f;

        // Kept across loads by InCyGF; the intro raises both flags before chapter 1's first level.
        s.cygf = Add<cygfTest>("cygfTest");
        s.cygf.isdoOn = true;
        s.cygf.isdoKaichang = true;
        // DontDestroyOnLoad on a component keeps its whole GameObject, and only works on a root
        // object, which this is since Add gave it no parent.
        UnityEngine.Object.DontDestroyOnLoad(s.cygf);
        s.save = Add<Save>("Save");

        s.tenCtrl = Add<TenCtrl>("TenCtrl");
        s.tenAnim = Add<TenAnim>("TenAnim");
        // Each light is a HardLight2D child of TenAnim, and the fields take its GameObject.
        GameObject Light(string n) => Add<HardLight2D>(n, s.tenAnim.transform).gameObject;
        s.tenAnim.guangA = Light("guangA");
        s.tenAnim.guangA_1 = Light("guangA_1");
        s.tenAnim.guangB = Light("guangB");
        s.tenAnim.guangB_1 = Light("guangB_1");
        s.tenAnim.guangC = Light("guangC");
        s.tenAnim.text = Label("TenText", s.tenAnim.transform);

        // The map: level k lies 6 units right of level k-1; level 10 is the object "第十关".
        s.map = new GameObject("Map");
        s.map.transform.position = new Vector3(0f, 0.21f, 0f);
        for (int k = 0; k < 10; k++)
        {
            var level = new GameObject(k == 9 ? "第十关" : "Level" + (k + 1)).transform;
            level.SetParent(s.map.transform, false);
            level.localPosition = new Vector3(6f * k, 0f, 0f);
            // Level k's start row; only row 0 is also used to place the blocks, below.
            float rx = Starts[k, 0], ry = Starts[k, 1], bx = Starts[k, 2], by = Starts[k, 3];
            float low = Math.Min(ry, by);
            // Starts within 0.03 in height share one ground from 1 unit left of red to 1 unit
            // right of blue; otherwise each block gets its own 0.6-wide pad 0.1 below it. Level 3:
            // -0.167 and -0.154 differ by 0.013, so one ground spans -2.516 to 2.427 with top
            // -0.267. Level 4: they differ by 0.231, so red's pad spans -1.32 to -0.72 with top
            // -0.231 and blue's 0.543 to 1.143 with top -0.462.
            if (Math.Abs(ry - by) < 0.03f) Ground(level, rx - 1f, bx + 1f, low - 0.1f);
            else
            {
                Ground(level, rx - 0.3f, rx + 0.3f, ry - 0.1f);
                Ground(level, bx - 0.3f, bx + 0.3f, by - 0.1f);
            }
            if (k == 9) s.tenth = level.gameObject;
        }

        // Placed at level 1's starts; since Map and Level1 both sit at x 0, these world
        // coordinates line up with the ground laid for level 1.
        s.red = Block("Red", Starts[0, 0], Starts[0, 1]);
        // Red's child Ying, looked up by name for SquareSkill below.
        new GameObject("Ying").transform.SetParent(s.red.transform, false);
        s.blue = Block("Blue", Starts[0, 2], Starts[0, 3]);

        // The tenth level's box rests above its middle, turned 45°; the swaps turn it too.
        var box = new GameObject("Box", typeof(SpriteRenderer), typeof(BoxCollider2D));
        box.transform.SetParent(s.tenth.transform, false);
        // Local to the tenth level, which sits at Map x 54, so the box starts at world (54.003,
        // 1.079).
        box.transform.localPosition = new Vector3(0.003f, 0.869f, 0f);
        box.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        box.transform.localEulerAngles = new Vector3(0f, 0f, 45f);
        s.tenBox = box.AddComponent<TenBox>();
        s.tenBox.RedBox = s.red;
        s.tenBox.LanBox = s.blue;
        s.tenBox.save = s.save;

        // goin starts empty; its Goin component is added after Speen is created, as Goin's speen
        // field needs that object.
        s.goin = new GameObject("goin");
        s.speen = Add<Speen>("Speen");
        s.speen.transform.localScale = new Vector3(0.19f, 0.19f, 0.25f);
        s.speen.Ared = s.red;
        s.speen.Bbuld = s.blue;
        s.speen.map = s.map;
        s.speen.save = s.save;
        s.speen.goin = s.goin;
        s.speen.camera = s.camera;
        s.speen.CameraMax = 1.11f;
        var goin = s.goin.AddComponent<Goin>();
        goin.Map = s.map;
        goin.speen = s.speen;

        // Both block controllers share Speen, Save, both block transforms and the tenth box, and
        // differ only in isred; the mask 1 << 8 = 256 selects GroundLayer alone, the layer Ground
        // gives its colliders.
        Contorl Ctrl(GameObject block, bool isred)
        {
            var c = block.AddComponent<Contorl>();
            c.isred = isred;
            c.speen = s.speen;
            c.RedBox = s.red.transform;
            c.LanBox = s.blue.transform;
            c.Box = box.transform;
            c.layer = 1 << GroundLayer;
            c.save = s.save;
            return c;
        }
        s.redCtrl = Ctrl(s.red, true);
        s.blueCtrl = Ctrl(s.blue, false);

        // Root objects named left and right; MenuScene takes these same objects below.
        OnButtonPressed Button(string name)
        {
            var b = Add<OnButtonPressed>(name);
            b.Ared = s.red;
            b.Bbuld = s.blue;
            b.layer = 1 << GroundLayer;
            return b;
        }
        s.left = Button("left");
        s.right = Button("right");

        s.skill = Add<SquareSkill>("SquareSkill");
        s.skill.RedBox = s.red;
        s.skill.LanBox = s.blue;
        s.skill.Box = box;
        // Find searches Red's direct children by name, so this depends on the Ying object created
        // right after Red.
        s.skill.Ying = s.red.transform.Find("Ying").gameObject;

        // The level bar: ten buttons whose names end in the level digit (0 for 10).
        s.bar = Add<TopChoose>("TopChoose");
        // Sized to the ten buttons the loop fills.
        s.bar.Pass = new GameObject[10];
        s.bar.save = s.save;
        for (int i = 0; i < 10; i++)
        {
            // Named Level1 to Level10 like the map's levels, but created at the root rather than
            // under Map.
            var b = new GameObject("Level" + (i + 1), typeof(SpriteRenderer), typeof(AudioSource));
            // Ten buttons in a row at y 1.3, 0.4 apart, from x -1.8 for level 1 to 1.8 for level
            // 10.
            b.transform.position = new Vector3(-1.8f + 0.4f * i, 1.3f, 0f);
            // Each button gets a child Canvas holding a Text named Text.
            Label("Text", new GameObject("Canvas") { transform = { parent = b.transform } }.transform);
            s.levels[i] = b.AddComponent<AudioManager>();
            s.levels[i].cursor = Clip("cursor");
            s.bar.Pass[i] = b;
        }
        // TopChoose sits on level 1's button.
        s.bar.transform.position = new Vector3(-1.8f, 1.3f, 0f);

        s.help = Add<TextHelp>("TextHelp");
        s.help.text1 = Label("text1", s.help.transform);
        s.help.text2 = Label("text2", s.help.transform);
        s.help.text1_2 = Label("text1_2", s.help.transform);

        // Two AudioSource components on one object, both in place before MusicCtrl is added.
        var music = new GameObject("MusicCtrl", typeof(AudioSource), typeof(AudioSource));
        s.music = music.AddComponent<MusicCtrl>();
        s.music.clip = Clip("pass");
        s.music.clip2 = Clip("choose");
        s.music.clip3 = Clip("locked");
        s.music.clip4 = Clip("clip4");
        s.music.clip5 = Clip("retry");
        s.music.clip6 = Clip("fail2");
        s.music.BGM1 = Clip("BGM1");
        s.music.BGM2 = Clip("BGM2");
        s.music.BGM3 = Clip("BGM3");

        s.lights = Add<LightMove>("LightMove");
        s.lights.RedLight = new GameObject("RedLight") { transform = { parent = s.lights.transform } }.transform;
        s.lights.LanLight = new GameObject("LanLight") { transform = { parent = s.lights.transform } }.transform;
        s.lights.RedBox = s.red;
        s.lights.LanBox = s.blue;

        s.menu = Add<MenuScene>("MenuScene");
        s.menu.left = s.left.gameObject;
        s.menu.right = s.right.gameObject;
        s.menu.goin = s.goin;
        s.menu.clip = Clip("menu");

        s.ui = Add<UIChange>("UIChange");
        // The AudioSource is added with the object, before TatolAudioCtrl is added to it.
        s.over = new GameObject("TatolAudioCtrl", typeof(AudioSource)).AddComponent<TatolAudioCtrl>();
        s.over.Overclip = Clip("over");
        s.ctrl = Add<CtrlManager>("CtrlManager");
        s.ctrl.save = s.save;
        return s;
    }
}
