using System.Linq;
using PlayFab.UUnit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class ComponentTests
{
    /// <summary>
    /// Converts a world point on the z = 0 plane into the screen point that Host.Press expects,
    /// using the main camera, so a test must create a camera first, as Play.Camera() does in
    /// PointerFollowersFollowWithinTheirLimits.
    /// </summary>
    static Vector3 World(float x, float y) { return UnityEngine.Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f)); }

    /// <summary>
    /// Read()[(int)type] picks the one value that type animates, so the order of Read's four
    /// entries (x rotation, x position, x scale, alpha) must match AnimType's numeric values.
    /// </summary>
    [Theory]
    [InlineData(AnimObject.AnimType.movement)]
    [InlineData(AnimObject.AnimType.rotation)]
    [InlineData(AnimObject.AnimType.scale)]
    [InlineData(AnimObject.AnimType.fade)]
    public void AnimObjectAnimatesByValueOnItsAxisAfterItsStartDelay(AnimObject.AnimType type)
    {
        Host.Reset();
        AnimObject anim = Make<AnimObject>(a =>
        {
            a._animationType = type;
            // Fade is driven on the alpha channel and the other kinds on x, so each case changes
            // exactly one of the four values Read returns.
            a.direction = type == AnimObject.AnimType.fade ? AnimObject.Direction.a : AnimObject.Direction.x;
            a.Value = 0.5f;
            a._time = 1f;
            a.StartDelay = 0.5f;
            a.isLoopType = false;
            a.gameObject.AddComponent<SpriteRenderer>();
        });
        Transform t = anim.transform;
        float[] Read() { return new[] { t.eulerAngles.x, t.position.x, t.localScale.x, anim.GetComponent<SpriteRenderer>().material.color.a }; }
        float[] before = Read();
        // 0.45 s is still inside the 0.5 s start delay, so the whole array, not only the animated
        // value, must be unchanged.
        Host.Run(0.45f);
        Assert.Equal(before, Read());
        // The total is now 1.65 s, past 0.5 s delay plus 1 s duration, so a non-looping animation
        // has settled on Value 0.5, checked to three decimals.
        Host.Run(1.2f);
        Assert.Equal(0.5f, Read()[(int)type], 3);
    }

    [Fact]
    public void AnimObject1MovesFromValueBackToWhereItStood()
    {
        Host.Reset();
        AnimObject1 anim = Make<AnimObject1>(a =>
        {
            a._animationType = AnimObject1.AnimType.movement;
            a.Value = 2f;
            a._time = 1f;
            // With isFromType the object starts at Value (x = 2) and travels back to where it was
            // made (x = 0).
            a.isFromType = true;
            a.isLoopType = false;
        });
        Host.Run(0.05f);
        // After 0.05 s of a 1 s move it has barely left 2, so the range 1.8 to 2 allows only the
        // first small step.
        Assert.InRange(anim.transform.position.x, 1.8f, 2f);
        Host.Run(1.1f);
        Assert.Equal(0f, anim.transform.position.x, 3);
    }

    [Fact]
    public void ScaleLoopPulsesAndATapPutsItBack()
    {
        Host.Reset();
        ScaleLoop1 loop = Make<ScaleLoop1>();
        Host.Run(2f);
        // The scale grows about 0.15 per two seconds here: 1.15 after 2 s and 1.3 after 4 s,
        // compared to two decimals.
        Assert.Equal(1.15f, loop.transform.localScale.x, 2);
        Host.Run(2f);
        Assert.Equal(1.3f, loop.transform.localScale.x, 2);
        // The tap is delivered by SendMessage, which calls ScaleLoop1's OnMouseDown; one second
        // later the scale must be exactly Vector3.one again.
        loop.gameObject.SendMessage("OnMouseDown");
        Host.Run(1f);
        Assert.Equal(Vector3.one, loop.transform.localScale);
    }

    [Fact]
    public void TestShakeTintsToItsColour()
    {
        Host.Reset();
        TestShake shake = Make<TestShake>(s =>
        {
            s.clr = new Color(1f, 0f, 0f, 0.5f);
            s.gameObject.AddComponent<SpriteRenderer>();
        });
        Host.Run(2.1f);
        // The whole Color is compared, so the 0.5 alpha must be reached along with red after 2.1
        // s, not only the hue.
        Assert.Equal(shake.clr, shake.GetComponent<SpriteRenderer>().material.color);
    }

    [Fact]
    public void TestMoveStepsLeftToItsDestination()
    {
        Host.Reset();
        // The mover starts at (1, 0); its destination is a bare object's transform whose position
        // is set after Make returns.
        TestMove1 move = Make<TestMove1>(m => m.destinationPos = new GameObject("dest").transform, 1f, 0f);
        move.destinationPos.position = new Vector3(-1f, 0f, 0f);
        Host.Run(0.5f);
        // Moving from x = 1 to x = -1 within 0.5 s; the ±0.1 band allows for the last step's
        // overshoot or shortfall.
        Assert.InRange(move.transform.position.x, -1.1f, -0.9f);
    }

    [Fact]
    public void ChangePanelBgShowsItsObjectAtThirtySecondsForOne()
    {
        Host.Reset();
        changepanelbg panel = Make<changepanelbg>(p =>
        {
            p.objectToActivate12 = new GameObject("panel");
            p.objectToActivate12.SetActive(false);
        });
        // At 29.9 s the panel is still hidden; at 30.1 s it shows, and by 31.1 s it is hidden
        // again, so it stays on for about one second.
        Host.Run(29.9f);
        Assert.False(panel.objectToActivate12.activeSelf);
        Host.Run(0.2f);
        Assert.True(panel.objectToActivate12.activeSelf);
        Host.Run(1f);
        Assert.False(panel.objectToActivate12.activeSelf);
    }

    [Fact]
    public void AnimTextPlaysItsFrames()
    {
        Host.Reset();
        animtext text = Make<animtext>(a =>
        {
            a.gameObject.AddComponent<SpriteRenderer>();
            a.frames = new[] { new Sprite("f0"), new Sprite("f1") };
            a._speed = 0.5f;
        });
        SpriteRenderer sprite = text.GetComponent<SpriteRenderer>();
        // The first frame is shown as soon as the object is made, before any time passes; with
        // _speed 0.5, the second shows after 0.55 s.
        Assert.Equal("f0", sprite.sprite.name);
        Host.Run(0.55f);
        Assert.Equal("f1", sprite.sprite.name);
    }

    [Fact]
    public void SelfDestroyDiesAtOneAndAHalfSecondsAndDontDestroySurvivesALoad()
    {
        Fresh("Menu");
        SelfDestroy dying = Make<SelfDestroy>();
        DontDestroy kept = Make<DontDestroy>();
        Host.Run(1.45f);
        // Assert.True and Assert.False use Object's implicit bool, which turns false once the
        // object is destroyed, so this checks the object is alive at 1.45 s and gone by 1.55 s.
        Assert.True(dying);
        Host.Run(0.1f);
        Assert.False(dying);
        Application.LoadLevel("levels");
        // LoadLevel only records the level, so a frame must pass before the load happens and the
        // kept object's survival can be checked.
        Host.Frame();
        Assert.True(kept);
        Assert.Null(Find("Menu"));
    }

    [Fact]
    public void PointerFollowersFollowWithinTheirLimits()
    {
        Host.Reset();
        Play.Camera();
        TestDrag1 drag = Make<TestDrag1>();
        // The numbers place the circle follower at (1, 1), which is the home point its limit is
        // measured from.
        LimitInCircle circle = Make<LimitInCircle>(null, 1f, 1f);
        RadialMotion1 radial = Make<RadialMotion1>(r => r.radius = 10f);
        Vector3 home = new Vector3(1f, 1f, 0f);
        Host.Press(World(6f, 0f));
        Host.Run(1f);
        Assert.Equal(6f, drag.transform.position.x, 3);
        // The pointer is at (5, -1) from home, a length of about 5.10, clamped to 2 that is about
        // (1.96, -0.39), so the follower must sit near (2.96, 0.61).
        Assert.InRange(Vector3.Distance(circle.transform.position, home + Vector3.ClampMagnitude(new Vector3(5f, -1f, 0f), 2f)), 0f, 0.01f);
        // The radial follower ends exactly at (6, 0), since that point lies within its radius of
        // 10.
        Assert.InRange(Vector3.Distance(radial.transform.position, new Vector3(6f, 0f, 0f)), 0f, 0.001f);
        Host.Release();
        Host.Run(1f);
        // On release the circle follower returns home, while the dragged object stays where it was
        // left at x = 6.
        Assert.InRange(Vector3.Distance(circle.transform.position, home), 0f, 0.01f);
        Assert.Equal(6f, drag.transform.position.x, 3);
    }

    [Fact]
    public void AdjustToScreenFitsTheSixteenByNineDesign()
    {
        Host.Reset();
        // 1024 by 768 is a 4:3 screen; against the 16:9 design the factor is (4/3) / (16/9) =
        // 0.75.
        Screen.width = 1024;
        Screen.height = 768;
        adjustToScreen scaled = Make<adjustToScreen>(a => a.ShouldScale = true, 3f);
        adjustToScreen both = Make<adjustToScreen>(a => a.scalexy = true, 3f);
        // One frame lets the scripts run and apply the factor before anything is read.
        Host.Frame();
        // ShouldScale scales the x position, 3 × 0.75 = 2.25, and only the x scale; scalexy scales
        // both x and y.
        Assert.Equal(2.25f, scaled.transform.position.x, 3);
        Assert.Equal(new Vector3(0.75f, 1f, 1f), scaled.transform.localScale);
        Assert.Equal(new Vector3(0.75f, 0.75f, 1f), both.transform.localScale);
    }

    [Theory]
    [InlineData(1024, 5.4f)]
    [InlineData(1280, 5f)]
    public void CamResolSetWidensTheViewBelowOnePointSevenAspect(int width, float size)
    {
        Host.Reset();
        Screen.width = width;
        Camera cam = Make<Camera>(c => c.gameObject.AddComponent<CamResolSet1>());
        Assert.Equal(size, cam.orthographicSize);
    }

    [Fact]
    public void ObjectChangeControllerCyclesItsObjectsAndTheColourChangerFollows()
    {
        Host.Reset();
        ColorChanger colors = Make<ColorChanger>(c =>
        {
            c.hue_slider = c.gameObject.AddComponent<Slider>();
            c.saturation_slider = new GameObject("s").AddComponent<Slider>();
            c.bright_slider = new GameObject("b").AddComponent<Slider>();
            c.alpha_slider = new GameObject("a").AddComponent<Slider>();
        });
        GameObject[] objs = Enumerable.Range(0, 3).Select(i => new GameObject("obj" + i)).ToArray();
        foreach (GameObject o in objs) o.AddComponent<SpriteRenderer>();
        // Only the second object carries a hue of 0.3 in its material, so the hue slider shows
        // which object's colour the changer has read.
        objs[1].GetComponent<SpriteRenderer>().material.SetVector("_HSVAAdjust", new Vector4(0.3f, 0f, 0f, 0f));
        ObjectChangeController change = Make<ObjectChangeController>(c => c.objs = objs);
        // Right after Make only the first object is active.
        Assert.Equal(new[] { true, false, false }, objs.Select(o => o.activeSelf));
        change.changeObject();
        Assert.Equal(new[] { false, true, false }, objs.Select(o => o.activeSelf));
        // After changeObject shows the second object, the hue slider holds that object's 0.3.
        Assert.Equal(0.3f, colors.hue_slider.value);
        change.changeObjectNew();
        change.changeObjectNew();
        Assert.Equal(new[] { true, false, false }, objs.Select(o => o.activeSelf));
        // Two changeObjectNew calls wrap from the second object past the third back to the first,
        // and the hue slider still reads 0.3, so the test expects changeObjectNew not to update
        // the sliders.
        Assert.Equal(0.3f, colors.hue_slider.value);
    }

    [Theory]
    [InlineData(MovePath.Linear)]
    [InlineData(MovePath.Perabolic)]
    [InlineData(MovePath.Perabolic2)]
    [InlineData(MovePath.Perabolic3)]
    public void FollowTargetBringsTheObjectToTheTarget(MovePath path)
    {
        Host.Reset();
        GameObject obj = Make<SpriteRenderer>().gameObject;
        // The object starts at the origin and must reach (4, 2) within 1 s whichever path is
        // chosen.
        PerabolicPath.FollowTarget(obj, path, new Vector3(4f, 2f, 0f), 1f, Vector3.one);
        Host.Run(0.1f);
        // After 0.1 s it must already have left the origin; after 1.1 s in total it must be at the
        // target on x and y.
        Assert.NotEqual(Vector3.zero, obj.transform.position);
        Host.Run(1f);
        Assert.Equal(4f, obj.transform.position.x, 3);
        Assert.Equal(2f, obj.transform.position.y, 3);
    }

    [Fact]
    public void PathsBendThroughTheirMiddlePoints()
    {
        // Every point of Path gets z = -1 whatever z the ends had, and for (0, 0) to (12, 6) the
        // middle point is (1, -0.75).
        Assert.Equal(new[] { new Vector3(0f, 0f, -1f), new Vector3(1f, -0.75f, -1f), new Vector3(12f, 6f, -1f) },
            PerabolicPath.Path(new Vector3(0f, 0f, 5f), new Vector3(12f, 6f, 5f)));
        // For the same ends (0, 0) to (4, 2), Path2's middle point is (-2, 1.5) and Path3's is (2,
        // 1.5), equal in y and opposite in x.
        Assert.Equal(new Vector3(-2f, 1.5f, 0f), PerabolicPath.Path2(Vector3.zero, new Vector3(4f, 2f, 0f), false)[1]);
        Assert.Equal(new Vector3(2f, 1.5f, 0f), PerabolicPath.Path3(Vector3.zero, new Vector3(4f, 2f, 0f))[1]);
    }

    static SoundManager1 Sounds()
    {
        Host.Reset();
        // The mute flags are static and outlive Host.Reset, so they are cleared here or an earlier
        // test's muting would carry over.
        SoundManager1.ismutesound = SoundManager1.ismutemusic = false;
        // Each clip is made with a length of 10 s, so a clip started in a test is still playing
        // when the next call comes.
        AudioClip[] Clips(string name, int n) { return Enumerable.Range(0, n).Select(i => new AudioClip(name + i, 10f)).ToArray(); }
        return Make<SoundManager1>(s =>
        {
            s.MUSICSOURCE = new[] { s.gameObject.AddComponent<AudioSource>() };
            s.SORUCE1 = s.gameObject.AddComponent<AudioSource>();
            s.SOURCE2 = s.gameObject.AddComponent<AudioSource>();
            s.SOURCE3 = s.gameObject.AddComponent<AudioSource>();
            s.SOURCE4 = s.gameObject.AddComponent<AudioSource>();
            s.bg_music_clip = Clips("music", 1);
            s.source1clips = Clips("one", 1);
            // The second source's only clip is null, to check that an empty slot plays nothing.
            s.source2clips = new AudioClip[] { null };
            s.source3clips = Clips("three", 1);
            s.source4clips = Clips("four", 2);
        });
    }

    [Fact]
    public void SoundManager1PlaysMusicAndEffectsAndMutesEach()
    {
        SoundManager1 sounds = Sounds();
        // Music starts and loops on its own as soon as the manager is made.
        Assert.True(sounds.MUSICSOURCE[0].isPlaying && sounds.MUSICSOURCE[0].loop);
        sounds.PlaySource1Clip(0, 0f);
        Assert.Equal("one0", sounds.SORUCE1.clip.name);
        sounds.DisableSounds();
        sounds.PlaySource3Clip(0, 0f);
        // While effects are disabled, a play request leaves the source silent; once they are
        // enabled again, the same request plays.
        Assert.False(sounds.SOURCE3.isPlaying);
        sounds.EnableSounds();
        sounds.PlaySource3Clip(0, 0f);
        Assert.True(sounds.SOURCE3.isPlaying);
        sounds.DisableMusic();
        // Disabling music both stops and mutes its source, and enabling it undoes both.
        Assert.True(!sounds.MUSICSOURCE[0].isPlaying && sounds.MUSICSOURCE[0].mute);
        sounds.EnableMusic();
        Assert.True(sounds.MUSICSOURCE[0].isPlaying && !sounds.MUSICSOURCE[0].mute);
    }

    [Fact]
    public void SoundManager1SkipsClipsOutOfBoundsOrEmptyAndSource4WaitsItsTurn()
    {
        SoundManager1 sounds = Sounds();
        // Index 1 is past the single clip of source 1, and source 2's clip is null, so neither
        // source starts.
        sounds.PlaySource1Clip(1, 0f);
        sounds.PlaySource2Clip(0, 0f);
        Assert.False(sounds.SORUCE1.isPlaying || sounds.SOURCE2.isPlaying);
        sounds.PlaySource4Clip(0, 0f);
        // The second request comes while the first 10 s clip still plays, so the clip stays four0.
        sounds.PlaySource4Clip(1, 0f);
        Assert.Equal("four0", sounds.SOURCE4.clip.name);
        // playButtonSound plays the second clip on the same source anyway, so the clip becomes
        // four1.
        sounds.playButtonSound(1, 0f);
        Assert.Equal("four1", sounds.SOURCE4.clip.name);
    }

    [Fact]
    public void SoundManagerAddsASourceWhenAllAreBusyAndPlaysNothingWhileMuted()
    {
        Fresh("Menu");
        SoundManager sound = SoundManager.Instance;
        sound.PlayAudioClip(sound.Clips[3], 1f);
        sound.PlayAudioClip(sound.Clips[4], 1f);
        // Two clips started back to back must both be playing, each on its own source.
        Assert.Equal(2, sound.AudioSources.Count(s => s.isPlaying));
        sound.IsMute = true;
        // Muting mutes every source, and a clip asked for while muted is not put on any source.
        Assert.All(sound.AudioSources, s => Assert.True(s.mute));
        sound.PlayAudioClip(sound.Clips[5], 1f);
        Assert.DoesNotContain(sound.AudioSources, s => s.clip == sound.Clips[5]);
        sound.IsMute = false;
        Assert.All(sound.AudioSources, s => Assert.False(s.mute));
    }

    [Fact]
    public void UUnitReportCountsResultsKeepsStacktracesAndPassesOnlyWithoutFailures()
    {
        UUnitTestReport report = new UUnitTestReport("Suite");
        // An empty report does not count as passed, and neither does one with a test started but
        // not finished.
        Assert.False(report.AllTestsPassed());
        report.TestStarted();
        report.TestComplete("a", UUnitFinishState.PASSED, 5, "ok", null);
        report.TestStarted();
        Assert.False(report.AllTestsPassed());
        report.TestComplete("b", UUnitFinishState.SKIPPED, 1, "", "at b");
        // A skipped test does not count as a failure, so the report passes once b completes.
        Assert.True(report.AllTestsPassed());
        report.TestStarted();
        report.TestComplete("c", UUnitFinishState.FAILED, 1, "boom", "at c");
        Assert.False(report.AllTestsPassed());
        TestSuiteReport suite = report.InternalReport;
        // Three tests give one pass, one skip and one failure; results keep their order and their
        // stacktraces.
        Assert.Equal(new[] { 3, 1, 1, 1 }, new[] { suite.tests, suite.passed, suite.skipped, suite.failures });
        Assert.Equal(new[] { "a", "b", "c" }, suite.testResults.Select(r => r.name));
        Assert.Equal("at c", suite.testResults[2].stacktrace);
    }
}
