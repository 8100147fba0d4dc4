/*
 * Checks the ending scripts: END keeps time slowed until it tips far enough, and reaching
 * EndDaoXia zooms out, turns off lightControl3's lights and loads scene 2; the jump buttons
 * ENDOnButton and xiaoGame push Qiu up by an amount that depends on its height.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EndingTests : SceneTest
{
    [Fact]
    public void EndContactZoomsTurnsTheLightsOffAndLoadsSceneTwo()
    {
        Camera cam = MainCamera(new Vector3(0, 0, -10));
        GameObject[] lights = { Make("light1"), Make("light2"), Make("light3") };
        GameObject end1 = Make("end1"), end2 = Make("end2");
        Add<lightControl3>("lightControl3", l => { l.light = lights; l.end1 = end1; l.end2 = end2; l.time = 0.5f; });
        Add<BoxCollider2D>("EndDaoXia", c => c.isTrigger = true).gameObject.AddComponent<EndDaoXia>().size = 3;
        END end = Add<END>("END", e => e.camera = cam);
        end.gameObject.AddComponent<BoxCollider2D>();
        end.gameObject.AddComponent<Rigidbody2D>();
        end.transform.position = new Vector3(-3, 0);
        GameObject domino = Make("Domino", typeof(BoxCollider2D));
        domino.tag = "Domino";
        // The domino's edge at -3.5 meets END's, both colliders being one unit wide.
        domino.transform.position = new Vector3(-4, 0);

        UnityHost.Frame();
        Assert.Equal(0.3f, Time.timeScale);
        // A comma-decimal locale still reads -10 as -10, not -1000.
        CultureInfo was = CultureInfo.CurrentCulture, comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo.CurrentCulture = comma;
        // Unity reads this Euler z back as 350, and -50 as 310; the slow time holds at the first
        // tilt and ends at the second.
        end.transform.eulerAngles = new Vector3(0, 0, -10);
        UnityHost.Frame();
        // The culture goes back before the next asserts.
        CultureInfo.CurrentCulture = was;
        Assert.Equal(0.3f, Time.timeScale);
        end.transform.eulerAngles = new Vector3(0, 0, -50);
        UnityHost.Frame();
        Assert.Equal(1f, Time.timeScale);

        // The origin puts END inside the EndDaoXia trigger.
        end.transform.position = Vector3.zero;
        Run(10f);
        // The camera ends at 3, EndDaoXia's size.
        Assert.Equal(3f, cam.orthographicSize);
        Assert.All(lights, l => Assert.False(l.activeSelf));
        Assert.False(end1.activeSelf || end2.activeSelf);
        Assert.NotEqual(2, SceneManager.GetActiveScene().buildIndex);
        // Scene 2 loads within a further 0.5 s, lightControl3's time.
        Run(0.5f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Empty(errors);
    }

    [Fact]
    public void JumpButtonsPushTheBallUpOnlyFromLowEnough()
    {
        Qiu ball = Add<Qiu>("Qiu");
        Rigidbody2D body = ball.gameObject.AddComponent<Rigidbody2D>();
        ball.gameObject.AddComponent<BoxCollider2D>();
        ball.transform.position = new Vector3(0, -0.5f);
        ENDOnButton button = Add<ENDOnButton>("ENDOnButton", b => b.Qiu = ball.gameObject);
        xiaoGame game = Add<xiaoGame>("xiaoGame", g => g.Qiu = ball.gameObject);
        UnityHost.Frame();

        button.dianji();
        game.dianji();
        // Both taps together give 250 from y -0.5.
        Assert.Equal(250f, body.velocity.y);
        // From y -0.42 the same taps give 400.
        ball.transform.position = new Vector3(0, -0.42f);
        UnityHost.Frame();
        button.dianji();
        game.dianji();
        Assert.Equal(400f, body.velocity.y);

        // A "ci"-tagged collider appearing moves the ball to (-0.182, 0.112, 0) by the next frame.
        Make("ci", typeof(BoxCollider2D)).tag = "ci";
        UnityHost.Frame();
        Assert.Equal(new Vector3(-0.182f, 0.112f, 0), ball.transform.position);
        Assert.Empty(errors);
    }
}
