/*
 * Drives three intro sequences through frame-stepped time and checks their end states.
 * NowKaichang's opening chain must leave JiaochengSet loaded. The FlowPathCtrl intro, with its
 * lights, falling block, text and ground landing, must lead on to Jiaochen2. Cameracontorl must
 * slide the lights and then the camera after a delay. Each test builds its scene from bare objects
 * made with Make, Add and Body, wires the component's public fields, advances time with Run or
 * UnityHost.Frame, then asserts on positions, colours, clips and the active scene. Each test ends
 * by checking that errors holds no logged exception.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class IntroTests : SceneTest
{
    /// <summary>
    /// Makes a named object with a SpriteRenderer and a Rigidbody2D, then adds any extra component
    /// types in the order given. With none given, the loop does nothing.
    /// </summary>
    static GameObject Body(string name, params System.Type[] more)
    {
        GameObject g = Make(name, typeof(SpriteRenderer), typeof(Rigidbody2D));
        foreach (System.Type t in more) g.AddComponent(t);
        return g;
    }

    [Fact]
    public void OpeningRunsItsChainAndLoadsJiaochengSet()
    {
        Camera cam = MainCamera(new Vector3(0, 0, -10));
        GameObject a = Body("PlayerA"), b = Body("PlayerB"), boxA = Body("BoxA"), boxB = Body("BoxB");
        AudioClip second = Clip("cursorNo2");
        Rigidbody2D bodyB = b.GetComponent<Rigidbody2D>();
        AudioSource source = Make("Kaichang", typeof(AudioSource)).GetComponent<AudioSource>();
        NowKaichang k = source.gameObject.AddComponent<NowKaichang>();
        k.PlayerA = a; k.PlayerB = b; k.BoxA = boxA; k.BoxB = boxB; k.backGround = Body("backGround");
        k.Light = Make("Light"); k.Sanjiao = Make("Sanjiao"); k.LightZi = Make("LightZi"); k.LightZi2 = Make("LightZi2");
        k.LightLan = Make("LightLan"); k.YelloLine = Make("YelloLine"); k.BuleLine = Make("BuleLine"); k.jinru = Make("jinru");
        k.jiaocuo = Make("jiaocuo", typeof(Text)).GetComponent<Text>();
        k.cursorNo1 = Clip("cursorNo1"); k.cursorNo2 = second;
        // One frame passes so that Start has run on the new components before the chain is
        // triggered.
        UnityHost.Frame();

        k.IsDoItKaichang();
        // Right after the call, neither the entry prompt nor LightZi is showing. Both checks are
        // folded into one Or, so either one being active fails the test.
        Assert.False(k.jinru.activeSelf || k.LightZi.activeSelf);
        // Sixteen seconds covers the whole chain, so the checks that follow read its end state.
        Run(16);
        Assert.Equal("JiaochengSet", SceneManager.GetActiveScene().name);
        Assert.False(boxA.activeSelf || boxB.activeSelf);
        Assert.True(k.LightLan.activeSelf);
        // The camera ends zoomed to size 1.56 and raised to y 0.2, each compared to three decimal
        // places.
        Assert.Equal(1.56f, cam.orthographicSize, 3);
        Assert.Equal(0.2f, cam.transform.position.y, 3);
        Assert.True(k.jinru.activeSelf);
        Assert.Equal(new Vector3(-0.384f, 6.5f, 0), a.transform.position);
        Assert.Equal(0f, bodyB.gravityScale);
        // source.clip being the second clip shows that the audio switched from cursorNo1 to
        // cursorNo2 during the chain.
        Assert.Same(second, source.clip);
        Assert.Empty(errors);
    }

    [Fact]
    public void IntroLightsBlockAndTextLeadToJiaochen2AndTheLandingInvertsColours()
    {
        Camera cam = MainCamera(new Vector3(0, 0, -10));
        cygfTest cygf = Add<cygfTest>("cygfTest");
        // cygfTest is kept across the scene load so that its isdoOn and isdoKaichang flags can
        // still be read once Jiaochen2 is active.
        Object.DontDestroyOnLoad(cygf);
        AudioClip three = Clip("Three");
        OpenScenceAudioMerage audio = Make("Audio", typeof(AudioSource)).AddComponent<OpenScenceAudioMerage>();
        audio.twoMusic = Clip("two");
        audio.ThreeMusic = three;
        LightControl lights = Add<LightControl>("Light", l => { l.guangA = Make("A"); l.guangB = Make("B"); l.guangC = Make("C"); });
        // guangA starts hidden, and the check after 5.5 s expects it still to be hidden.
        lights.guangA.SetActive(false);
        GameObject fen1 = Body("Fen1", typeof(BoxCollider2D));
        // Fen1 is the block whose arrival at Ground triggers the landing. Its tag and collider are
        // set here.
        fen1.tag = "Box";
        Fangkuai fk = Body("FangK").AddComponent<Fangkuai>();
        fk.Fen1 = fen1;
        fk.Fen2 = Body("Fen2");
        Text text = Make("Text", typeof(Text), typeof(TextCtrl)).GetComponent<Text>();
        // The text starts fully transparent, so alpha later reaching 1 shows that it faded in.
        text.color = Color.clear;
        Add<FlowPathCtrl>("Flow", f => { f.lightctrl = lights; f.fangkuai = fk; f.openAudio = audio; });
        GameObject ground = Make("Ground", typeof(SpriteRenderer), typeof(BoxCollider2D));
        ground.transform.position = new Vector3(0, -3, 0);
        // Ground starts black. After the landing it must be white, while zhe and the camera
        // background turn black: the colours invert.
        ground.GetComponent<SpriteRenderer>().color = Color.black;
        Toground tg = ground.AddComponent<Toground>();
        tg.zhe = Make("zhe", typeof(SpriteRenderer));
        tg.camera = cam;

        // By 5.5 s the flow has given Fen1 gravity scale 1 and switched the music to the Three
        // clip, which is playing.
        Run(5.5f);
        Assert.Equal(1f, fen1.GetComponent<Rigidbody2D>().gravityScale);
        Assert.False(lights.guangA.activeSelf);
        Assert.Same(three, audio.GetComponent<AudioSource>().clip);
        Assert.True(audio.GetComponent<AudioSource>().isPlaying);

        // Placing Fen1 directly on Ground and stepping one frame triggers the landing without
        // waiting for the block to fall.
        fen1.transform.position = ground.transform.position;
        UnityHost.Frame();
        Assert.Equal(Color.white, ground.GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.black, tg.zhe.GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.black, cam.backgroundColor);

        // Four more seconds bring the text to full opacity and shrink the block to scale 0.2.
        // Three after that put the camera at x 4 with Jiaochen2 loaded.
        Run(4);
        Assert.Equal(1f, text.color.a);
        Assert.Equal(new Vector3(0.2f, 0.2f, 0.2f), fk.transform.localScale);
        Run(3);
        Assert.Equal(4f, cam.transform.position.x, 3);
        Assert.True(cygf.isdoOn && cygf.isdoKaichang);
        Assert.Equal("Jiaochen2", SceneManager.GetActiveScene().name);
        Assert.Empty(errors);
    }

    [Fact]
    public void CameraContorlSlidesTheLightsAfterTwoSecondsThenTheCamera()
    {
        // The camera starts at x -4 and is expected near x 0, within 0.2, once the lights have
        // settled.
        Camera cam = MainCamera(new Vector3(-4, 0, -10));
        Cameracontorl c = cam.gameObject.AddComponent<Cameracontorl>();
        c.light1 = Make("light1"); c.ligjt2 = Make("light2"); c.light3 = Make("light3");
        c.light3.transform.position = new Vector3(0, 5, 0);

        // At 1.9 s light3 still sits at its starting y of 5, so nothing has moved before two
        // seconds.
        Run(1.9f);
        Assert.Equal(5f, c.light3.transform.position.y);
        Run(8);
        // A new slide starts every frame, so they close in on their targets.
        Assert.Equal(2.47f, c.light3.transform.position.y, 0.05f);
        // light1 settles at the same y of about 2.47 as light3, within 0.05.
        Assert.Equal(2.47f, c.light1.transform.position.y, 0.05f);
        Assert.Equal(0f, cam.transform.position.x, 0.2f);
        Assert.Empty(errors);
    }
}
