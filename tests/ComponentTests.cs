/*
 * Places single components on bare objects in a booted world and drives them with drags, taps,
 * messages and frames through the host. It then checks positions, scales, the textures shown and
 * the log. Each frame is exactly 1/60 s, so a second of game time is 60 frames, and most results
 * can be compared as exact numbers.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// Components that no scene of the game places, each on an object of its own in a running world.
public class ComponentTests : Play
{
    /// <summary>
    /// Makes count textures named name0, name1 and so on, so the name shown gives the index of the
    /// texture on screen.
    /// </summary>
    static Texture2D[] Textures(string name, int count) { return Enumerable.Range(0, count).Select(i => new Texture2D { name = name + i }).ToArray(); }

    [Fact]
    public void PageManTurnsPagesOnLongDragsAndSpringsBackOnShortOnes()
    {
        Boot();
        var pages = new GameObject("Pages").AddComponent<PageMan>();
        Func<float, float, float> drag = (from, to) =>
        {
            Host.Drag(from, 480, to, 480);
            Host.Wait(1);
            return pages.transform.position.x;
        };
        // A 400-pixel drag turns one 640-wide page, and a 300-pixel drag springs back. The pages
        // sit at 0, -640 and -1280, and a drag past either end stays put, as the later -1280 and 0
        // show.
        Assert.Equal(-640, drag(500, 100));
        Assert.Equal(-640, drag(100, 400));
        drag(500, 100);
        Assert.Equal(-1280, drag(500, 100));
        drag(100, 500);
        drag(100, 500);
        Assert.Equal(0, drag(100, 500));
        // Once the direction is switched to vertical, the same 400-pixel drag moves the pages 640
        // down in y and leaves x at 0.
        pages.scrollDirc = PageMan.SCROLL_DIRCTION.V;
        Host.Drag(320, 500, 320, 100);
        Host.Wait(1);
        Assert.Equal((0f, -640f), (pages.transform.position.x, pages.transform.position.y));
    }

    [Fact]
    public void ScrollStopsASideDragAtItsEnds()
    {
        Boot();
        var scroller = new GameObject("Scroll").AddComponent<scroll>();
        scroller.maxPos = new Vector3(200, 0, 0);
        Host.Drag(100, 480, 600, 480);
        Assert.Equal(200, scroller.transform.position.x);
        Host.Drag(600, 480, 100, 480);
        Assert.Equal(0, scroller.transform.position.x);
    }

    [Fact]
    public void ScrollManFollowsDragsAndCoastsAfterAFastSwipe()
    {
        Boot();
        var go = new GameObject("Scroller");
        go.AddComponent<Gesture>();
        var scroller = go.AddComponent<ScrollMan>();
        scroller.debugText = new GameObject("Speed").AddComponent<GUIText>();
        Host.Drag(100, 400, 100, 380);
        // A 20-pixel drag moves the object 24 units, a ratio of 1.2. The 500-pixel swipe then
        // takes it to -24 + 600 = 576, and the coast adds more than 500 within a second before it
        // stops for good.
        Assert.Equal(-24, go.transform.position.y, 3);
        Host.Drag(100, 200, 100, 700);
        Assert.True(float.Parse(Shows("Speed"), CultureInfo.CurrentCulture) > scroller.autoScrollThreshold);
        Host.Wait(1);
        float coasted = go.transform.position.y;
        Assert.True(coasted > 576 + 500);
        Host.Wait(1);
        Assert.Equal(coasted, go.transform.position.y);
    }

    [Fact]
    public void SideScrollLogsOnlyTapsOnItself()
    {
        Boot();
        var go = new GameObject("Side");
        go.transform.position = new Vector3(-220, 220, 0);
        go.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
        go.AddComponent<SideScroll>();
        // The tap at (100, 700) lands inside the 100-unit box. The tap at (300, 700) misses it and
        // logs nothing new.
        Host.Tap(100, 700);
        Assert.Equal("Tap : Side", Log.Last());
        Host.Tap(300, 700);
        Assert.Equal(1, Log.Count(l => l.StartsWith("Tap")));
    }

    [Fact]
    public void BarMainBouncesBetweenItsEnds()
    {
        Boot();
        var bar = new GameObject("Bar").AddComponent<BarMain>();
        // Sixty frames, one second, must reach both ends of the swing, each between 0.5 and 0.61
        // from zero.
        var xs = Enumerable.Range(0, 60).Select(i => { Host.Frame(); return bar.transform.localPosition.x; }).ToList();
        Assert.InRange(xs.Max(), 0.5f, 0.61f);
        Assert.InRange(xs.Min(), -0.61f, -0.5f);
    }

    [Fact]
    public void AddStoryInfoShowsItsTexture()
    {
        Boot();
        var go = new GameObject("StoryInfo");
        go.AddComponent<Renderer>();
        go.AddComponent<AddStoryInfo>().addInfoTex = new Texture2D { name = "story_info" };
        Host.Frame();
        Assert.Equal("story_info", Shows("StoryInfo"));
    }

    [Fact]
    public void TreasureInfoZoomsToTheCentreWithItsTexts()
    {
        Boot();
        var go = new GameObject("TreasureInfo");
        var info = go.AddComponent<TreasureInfo>();
        info.nameText = new GameObject("InfoName").AddComponent<GUIText>();
        info.infoText = new GameObject("InfoText").AddComponent<GUIText>();
        go.SendMessage("SetStartPos", new Vector3(200, -300, -5));
        go.SendMessage("SetName", "Crown");
        go.SendMessage("SetInfo", "A golden crown.");
        // After one frame the info has only started its move from x 200. A second later it sits at
        // the centre, keeps the start z of -5 and has grown to scale 512.
        Host.Frame();
        Assert.InRange(go.transform.position.x, 150, 200);
        Host.Wait(1);
        Assert.Equal("0 0 -5 512", string.Join(" ", go.transform.position.x, go.transform.position.y, go.transform.position.z, go.transform.localScale.x));
        Assert.Equal("Crown", Shows("InfoName"));
        Assert.Equal("A golden crown.", Shows("InfoText"));
    }

    [Fact]
    public void SleepManLoopsSleepsWakesAndHoldsTheGameOver()
    {
        Boot();
        var go = new GameObject("Sleeper");
        go.AddComponent<Renderer>();
        var sleeper = go.AddComponent<SleepMan>();
        sleeper.normalTex = Textures("sleep", 2);
        sleeper.wakeTex = Textures("wake", 2);
        sleeper.gameoverTex = Textures("over", 2);
        // Each texture is held for one frame, and two wakes are allowed. The first Wake plays both
        // wake textures and then sleeps again, and the second ends on the last game-over texture
        // and holds it.
        sleeper.animWaitMax = new[] { 1, 1, 1 };
        go.SendMessage("SetWakeUpCount", 2);
        Func<int, string> shown = frames => string.Join(" ", Enumerable.Range(0, frames).Select(i => { Host.Frame(); return Shows("Sleeper"); }));
        Assert.Equal("sleep0 sleep1 sleep0", shown(3));
        go.SendMessage("Wake");
        Assert.Equal("wake0 wake1 sleep0 sleep1", shown(4));
        go.SendMessage("Wake");
        Assert.Equal("over0 over1 over1 over1", shown(4));
        Assert.Equal(new[] { "Zzz...", "Wake Up!!!!" }, Log.Skip(Log.Count - 2));
    }

    [Fact]
    public void TreasureBoxStepsThroughItsOpeningAndHoldsTheLast()
    {
        Boot();
        var go = new GameObject("Box");
        go.AddComponent<Renderer>();
        var box = go.AddComponent<TreasureBox>();
        box.openAnim = Textures("box", TreasureBox.animNum);
        Host.Wait(0.5f);
        Assert.Equal("box0", Shows("Box"));
        go.SendMessage("toOpen");
        // 5 * 4 / 60f is 20 frames: four steps of five frames each, from box0 to box4. The box
        // then stays on box4.
        Host.Wait(5 * 4 / 60f);
        Assert.Equal("box4", Shows("Box"));
        Host.Wait(0.5f);
        Assert.Equal("box4", Shows("Box"));
    }

    [Fact]
    public void WalkButtonPulsesAndWalksMissesOrCatchesOnTaps()
    {
        Boot();
        TapOn("StartButton");
        Until(() => Visible("Story") && !Visible("FadeIn"));
        var go = new GameObject("WalkButton");
        // From its base scale of 64, the button pulses up to between 75 and 80 within 8 frames.
        go.transform.localScale = new Vector3(64, 64, 1);
        var walkButton = go.AddComponent<WalkButton>();
        // With walkSuccess at 70, a tap while the scale is between 67 and 68 walks, a tap above 75
        // misses, and a double tap catches.
        walkButton.walkSuccess = 70;
        Func<float> scale = () => go.transform.localScale.x;
        var pulse = Enumerable.Range(0, 8).Select(i => { Host.Frame(); return scale(); }).ToList();
        Assert.InRange(pulse.Min(), 64, 64);
        Assert.InRange(pulse.Max(), 75, 80);

        Until(() => scale() > 67 && scale() < 68);
        Host.Tap(320, 480);
        Until(() => Shows("Player") == "player_walk");
        Until(() => Shows("Player") == "player_wait");
        string stepped = At("Player");
        Until(() => scale() > 75);
        Host.Tap(320, 480);
        Until(() => Shows("Player") == "player_miss");
        Until(() => Shows("Player") == "player_wait");
        Host.DoubleTap(320, 480);
        Until(() => Shows("Player") == "player_catch");
        Until(() => Shows("Player") == "player_wait");
        Until(() => scale() > 67 && scale() < 68);
        // A tap at (320, 935) starts nothing: for 60 frames the player waits and keeps the
        // position it reached after the walk.
        Host.Tap(320, 935);
        for (int frame = 0; frame < 60; frame++, Host.Frame()) Assert.Equal("player_wait", Shows("Player"));
        Assert.Equal(stepped, At("Player"));
    }

    [Fact]
    public void WalkButtonLeavesTheCatchToTheDoubleTap()
    {
        StartGame(1);
        new GameObject("WalkButton").AddComponent<WalkButton>();
        // Waits until an item comes within 60 units of the player. Without a double tap, no
        // ITEMGET sound may follow in the next second.
        Until(() => Visible("ItemMover(Clone)") && Math.Abs(X("ItemMover(Clone)") - X("Player")) < 60, 30);
        Host.Wait(1);
        Assert.DoesNotContain("sound ITEMGET", Log);
    }

    [Fact]
    public void FpsShowsTheFrameRate()
    {
        Boot();
        var go = new GameObject("FPS");
        go.AddComponent<GUIText>();
        go.AddComponent<FPS>();
        Host.Wait(1);
        // Sixty fixed frames a second make the shown rate round to 60.
        Assert.Equal(60, Math.Round(float.Parse(Shows("FPS"), CultureInfo.CurrentCulture)));
    }
}
