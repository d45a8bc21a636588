/*
 * Plays the game scene through the shared Play helpers and checks two things: the event log
 * (sounds, banner state, scene changes) and what each named screen object shows. Each test boots
 * with saved PlayerPrefs values, taps where the screen puts things, and then advances frame by
 * frame with Until until a condition holds. The tests cover the first stage's story and tutorial,
 * stepping toward the box, missing until game over, clearing a stage and moving on, the story on a
 * later stage, and how the saved stage sets the speed level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    /// <summary>
    /// Takes the latest "banner" line, so it gives the banner's current state rather than its
    /// history; Last throws if no such line was ever logged.
    /// </summary>
    static string Banner() { return Log.Last(l => l.StartsWith("banner")); }

    [Fact]
    public void StageZeroHoldsTheCountdownForTutorialAndStory()
    {
        Boot();
        TapOn("StartButton");
        Until(() => Visible("Story") && !Visible("FadeIn"));
        Assert.True(Visible("TutorialPage1"));
        Assert.Equal("banner hidden", Banner());
        // Two seconds on, the countdown still shows its first image, so stage zero holds it while
        // the story and tutorial are up.
        Host.Wait(2);
        Assert.Equal("effect_countdown_3", Shows("CountDown"));
        TapOn("StoryButton");
        Host.Frame();
        Assert.False(Visible("Story"));
        TapOn("TutorialPage1");
        Assert.Equal("sound PAGE", Log.Last());
        Until(() => !Visible("TutorialPage1"));
        // Page one has closed but nothing has beeped yet, because the countdown waits for the
        // second page.
        Assert.Equal(0, Count("sound S321"));
        TapOn("TutorialPage2");
        // Three S321 beeps are the 3, 2, 1 of the countdown; the banner returns with the last one.
        Until(() => Count("sound S321") == 3);
        Assert.Equal("effect_countdown_1", Shows("CountDown"));
        Assert.Equal("banner shown", Banner());
        Until(() => Log.Contains("sound GO"));
        // The saved stage is 0 and the label reads one higher.
        Assert.Equal("Stage_01", Shows("Number"));
        Until(() => !Visible("Number"));
    }

    [Fact]
    public void TapsInTheWindowWalkTheWaysToTheBox()
    {
        // A saved stage of 1 skips the story and tutorial, but the countdown still beeps.
        Boot(("stage", 1));
        TapOn("StartButton");
        Until(() => Visible("GameStart"));
        Assert.Contains("sound S321", Log);
        Until(() => !Visible("GameStart"));
        Assert.Equal("140 230", At("Player"));
        Until(InWindow);
        // This tap lands in the walk window, yet the player has not moved 0.45 seconds later; the
        // walk icon hides during the move and comes back at the new spot.
        Host.Tap(320, 480);
        Host.Wait(0.45f);
        Assert.Equal("140 230", At("Player"));
        Until(() => !Visible("WalkIcon"));
        Until(() => Visible("WalkIcon"));
        Assert.Equal("257 230", At("Player"));
        Assert.Contains("sound WALK", Log);
        Step();
        Step();
        Assert.Equal("490 230", At("Player"));
        // After two steps along x, this step changes y by 100 and turns toward the box.
        Step();
        Assert.Equal("490 330", At("Player"));
        Step();
        Step();
        // The box is reached, and the open icon replaces the walk icon; the next tap opens the
        // box.
        Assert.True(Visible("openIcon"));
        Host.Tap(320, 480);
        Until(() => Log.Contains("sound TBOX_OPEN"));
        Assert.False(Visible("openIcon"));
    }

    [Fact]
    public void MissesWakeTheSleeperIntoGameOverThenRetryOrTitle()
    {
        StartGame(1);
        // One miss costs one sleep icon, going from three to two.
        Miss();
        Assert.Contains("sound MISS", Log);
        Assert.Contains("sound SLEEPSPARK", Log);
        Assert.Contains("sound LITTLEWAKE", Log);
        Assert.False(Visible("SleepIcon3"));
        Miss();
        Miss();
        Assert.Contains("sound WAKE", Log);
        // The third miss wakes the sleeper, and the banner hides for game over.
        Assert.Equal("player_surprise", Shows("Player"));
        Assert.Equal("banner hidden", Banner());
        Until(() => Visible("toRetry"));
        // The count is taken before the retry, so the check below sees exactly the retry's own
        // three beeps.
        int countdowns = Count("sound S321");
        TapOn("toRetry");
        Until(() => Visible("GameStart"));
        Assert.False(Visible("GameOver"));
        Assert.Equal("banner shown", Banner());
        Until(() => !Visible("GameStart"));
        // The retry restores the full sleep meter and the start position.
        Assert.True(Visible("SleepIcon3"));
        Assert.Equal("140 230", At("Player"));
        Assert.Equal(countdowns + 3, Count("sound S321"));
        Miss();
        Miss();
        Miss();
        Until(() => Visible("toTitle"));
        TapOn("toTitle");
        Until(() => Visible("StartButton"));
        // The scene change is the last entry logged, and the start button now offers to continue.
        Assert.Equal("scene title", Log.Last());
        Assert.Equal("title_continue", Shows("StartButton"));
        Assert.False(Visible("StartEffect"));
    }

    [Fact]
    public void TheOpenedBoxGivesTheTreasureAndTheNextDayBringsStageTwo()
    {
        StartGame(0);
        ClearStage();
        Assert.Equal("treasure01", Shows("ItemImage"));
        Assert.Equal("Treasure01", Shows("Name"));
        Assert.Equal("About treasure 1.", Shows("Info"));
        Assert.Equal("banner hidden", Banner());
        Until(() => Log.Contains("sound FIREFLOWER"));
        // Clearing stage 0 saves stage 1 and marks treasure 0 as won.
        Assert.Equal(1, PlayerPrefs.GetInt("stage"));
        Assert.Equal(1, PlayerPrefs.GetInt("treasure0"));

        TapOn("toCollection");
        Until(() => Shows("Treasure01") == "treasure01");
        TapOn("BackButton");
        Assert.False(Visible("Collections"));

        int beeps = Count("sound S321");
        TapOn("toNext");
        Until(() => Visible("Clock"));
        Until(() => Shows("Stage") == "stage02");
        Assert.True(Visible("back"));
        Until(() => !Visible("back"));
        // No beep sounds while "back" covers the screen; the countdown begins only after it is
        // gone.
        Assert.Equal(beeps, Count("sound S321"));
        Until(() => Count("sound S321") == beeps + 1);
        Assert.Equal("Stage_02", Shows("Number"));
    }

    [Fact]
    public void TheStageWhereAStoryEntersShowsItAndSavesItAsWon()
    {
        // Clearing saved stage 1 leads into a stage that opens with a story.
        StartGame(1);
        ClearStage();
        TapOn("toNext");
        Until(() => Visible("Story"));
        Assert.Equal("story02", Shows("Story"));
        // The story's entry is saved as won as soon as it is shown.
        Assert.Equal(1, PlayerPrefs.GetInt("treasure21"));
        Until(() => !Visible("back"));
        // The countdown is held at its first image until the story is dismissed.
        Assert.Equal("effect_countdown_3", Shows("CountDown"));
        TapOn("StoryButton");
        Until(() => Log.Contains("sound GO"));
    }

    [Fact]
    public void TheSavedStagePicksTheSpeedLevel()
    {
        // Pairs of saved stage and the number of fireworks shown after clearing it; each pair
        // changes where the count rises, for example 4 gives one and 5 gives two.
        foreach (var (stage, fireworks) in new[] { (4, 1), (5, 2), (14, 3), (15, 4) })
        {
            StartGame(stage);
            ClearStage();
            Assert.Equal(fireworks, Seen("Firework(Clone)"));
        }
    }
}
