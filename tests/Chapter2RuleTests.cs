/*
 * Checks chapter 2's play rules on the scene that Chapter2Test builds: the Space mode cycle, a
 * pending switch dropped by a restart, level passing and saving, the lower bound, level 8's paired
 * moves, level 5's outline piece and level 6's switch. Each test starts with Play, drives input or
 * places objects, advances time with Run and ends with no logged errors.
 */
using UnityEngine;
using Xunit;

public class Chapter2RuleTests : Chapter2Test
{
    [Fact]
    public void SpaceCyclesTheModesZeroOneTwoWithTheirGravitySigns()
    {
        Play(1);
        // Each tuple is the mode after one more Space, the gravity scales of yellow and green, and
        // the triangle's z angle; from mode 0 the cycle runs 1, 2, 0.
        foreach (var (mode, a, b, angle) in new[] { (1, -1, 1, 60f), (2, 1, -1, 120f), (0, 1, 1, 180f) })
        {
            UnityHost.SetKey(KeyCode.Space, true);
            UnityHost.Frame();
            UnityHost.SetKey(KeyCode.Space, false);
            // One frame after Space, moving and switching are both locked until the switch ends.
            Assert.False(view.CandoMove || view.CandoChange);
            // A second Space during the switch waits for it.
            UnityHost.SetKey(KeyCode.Space, true);
            UnityHost.SetKey(KeyCode.Space, false);
            Run(2.6f);
            Assert.Equal(mode, view.statics);
            Assert.Equal(a, Gravity(yellow));
            Assert.Equal(b, Gravity(green));
            Assert.Equal(angle, sanjiao.transform.eulerAngles.z, 2);
            Assert.True(view.CandoMove && view.CandoChange);
        }
        Assert.Empty(errors);
    }

    [Fact]
    public void APendingModeSwitchDoesNothingOnceTheLevelEnds()
    {
        Play(1);
        PressBoth();
        Run(0.5f);
        // y -1.6 is under level 1's -1.5 floor, so the restart lands while the switch is still
        // running.
        Place(green, 1, -1.6f);
        Run(3f);

        // Light_Yellow1 stays at 1.5, not the 5 seen after a finished switch.
        Assert.Equal(1.5f, view.Light_Yellow1.transform.position.y, 3);
        Assert.Equal(1, Gravity(yellow));
        Assert.Equal(0, view.statics);
        Assert.True(view.CandoMove && view.CandoChange);
        Assert.Empty(errors);
    }

    [Fact]
    public void PassingStepsTheMapAndSavesOnlyAtOrPastTheStoredLevel()
    {
        StoreProgress2(5);
        Play(3);
        view.nowposY = 6.2f;
        view.DoEnd(false);
        Run(4f);
        // The map steps to MapY(4) = -1 + 2.5 × 4 = 9, and the stored 5 is left as it was.
        Assert.Equal(9f, map.transform.position.y, 3);
        Assert.Equal(4, gm.NowLevle);
        Assert.Equal(5, save.ReadLoad2());

        // Yellow's right edge at 0.9 meets green's left edge, so level 4 passes and the stored
        // value rises above 5.
        Place(yellow, 0.8f, 0);
        Run(4f);
        Assert.Equal(11.5f, map.transform.position.y, 3);
        Assert.Equal(5, gm.NowLevle);
        Assert.True(save.ReadLoad2() > 5);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheFloorIsMinus1OnLevel5AndMinus1Point5Elsewhere()
    {
        Play(3);
        Place(green, 1, -1.2f);
        Run(0.3f);
        Assert.Equal(-1.2f, green.transform.position.y, 3);
        Assert.Null(music.audioSource1.clip);

        // At MapY(5) the floor is -1, so green at -1.2 is out of bounds: the restart lifts it and
        // plays fail.
        map.transform.position = new Vector3(0, MapY(5), 0);
        Run(0.3f);
        Assert.True(green.transform.position.y > -1.2f);
        Assert.Equal("fail", music.audioSource1.clip.name);
        Assert.Empty(errors);
    }

    [Fact]
    public void OnLevel8TheBoxesMoveTogetherOrMirroredByLevel8NowStatic()
    {
        Play(8);
        Press(left);
        Run(0.3f);
        Release(left);
        Assert.Equal(-1.3f, yellow.transform.position.x, 2);
        Assert.Equal(0.7f, green.transform.position.x, 2);

        ViewContorl.Level8NowStatic = true;
        Press(left);
        Run(0.3f);
        Release(left);
        // With the flag set, yellow goes 0.3 left while green goes 0.3 right.
        Assert.Equal(-1.6f, yellow.transform.position.x, 2);
        Assert.Equal(1f, green.transform.position.x, 2);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheOutlinePieceStartsOnlyForABoxAtOrLeftOfMinus1Point3AndRestartsWithTheLevel()
    {
        Play(5);
        Place(yellow, -1.25f, -0.6f);
        Run(0.5f);
        Assert.True(view.CandoMove);
        Assert.Equal(0.16f, outline.transform.localScale.x, 3);

        Place(yellow, -1.35f, -0.6f);
        Run(4.8f);
        Assert.False(outline.gameObject.activeSelf);

        // The restart brings the used-up piece back at its start height and angle, leaving no made
        // box.
        Place(green, 1, -1.2f);
        Run(3f);
        Assert.True(outline.gameObject.activeSelf);
        Assert.Equal(-0.601f, outline.transform.position.y, 3);
        Assert.Equal(0f, outline.transform.eulerAngles.z, 2);
        Assert.Null(GameObject.Find("XuxianBox(Clone)"));

        Place(yellow, -1.35f, -0.6f);
        Run(1f);
        Place(green, 1, -1.2f);
        Run(6f);
        Assert.True(outline.gameObject.activeSelf);
        Assert.Equal(-0.601f, outline.transform.position.y, 3);
        Assert.Null(GameObject.Find("XuxianBox(Clone)"));
        Assert.Empty(errors);
    }

    [Fact]
    public void Level6SwitchUnpressesOnExitAndOnARestartWhateverStillTouchesIt()
    {
        Play(6);
        Level6yuanjiao s = Level6Switch(out GameObject[] p);
        GameObject piece = Make("XuxianBox", typeof(BoxCollider2D), typeof(Rigidbody2D));
        piece.tag = "xuxian";
        piece.transform.localScale = Vector3.one * 0.2f;
        Place(piece, 0, -0.45f);
        Run(0.1f);
        Assert.True(Pressed(s, p));

        Place(piece, 3, -0.45f);
        Run(0.1f);
        Assert.False(Pressed(s, p));

        Place(piece, 0, -0.45f);
        Run(0.1f);
        Assert.True(Pressed(s, p));
        Place(green, 1, -1.6f);
        Run(3f);
        Assert.False(Pressed(s, p));
        Assert.Empty(errors);
    }
}
