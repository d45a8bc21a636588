/*
 * Checks the title screen: the exact log of a boot, starting or continuing from the saved stage,
 * starting over, the home page button, and the banner sample buttons. Most tests boot with saved
 * values and then check the log, PlayerPrefs and the label of the next stage.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
    [Fact]
    public void BootComesUpOnTheTitleWithTheBannerShown()
    {
        Boot();
        // Boot must log exactly these five lines, in this order.
        Assert.Equal(new[] { "scene first", "AdMob banner", "banner loaded", "banner shown", "scene title" }, Log);
        Assert.Equal("title_start", Shows("StartButton"));
    }

    [Fact]
    public void StartFadesIntoTheGameAndKeepsTheSavedStage()
    {
        Boot(("stage", 3));
        Assert.Equal("title_continue", Shows("StartButton"));
        TapOn("StartButton");
        Assert.Equal("sound BUTTON_OK", Log.Last());
        Host.Frame();
        Assert.True(Visible("StartEffect"));
        Until(() => !Visible("StartEffect"));
        Until(() => Visible("FadeOut"));
        Until(() => Log.Contains("scene main"));
        Until(() => Visible("Number"));
        Assert.Equal("Stage_04", Shows("Number"));
        // Starting the game shows the saved stage plus one and leaves the saved value unchanged.
        Assert.Equal(3, PlayerPrefs.GetInt("stage"));
    }

    [Fact]
    public void StartOverResetsTheStageAndLocksEveryTreasure()
    {
        Boot();
        // With nothing saved, the start-over button is absent.
        Assert.False(Visible("ContButton"));
        Boot(("stage", 5), ("treasure0", 1), ("treasure22", 1));
        TapOn("ContButton");
        Assert.Equal(0, PlayerPrefs.GetInt("stage"));
        // Every treasure index from 0 to treasureNum minus 1 is reset, not just the ones that were
        // saved.
        Assert.All(Enumerable.Range(0, TreasureMan.treasureNum), i => Assert.Equal(0, PlayerPrefs.GetInt("treasure" + i)));
        Until(() => Log.Contains("scene main"));
        Until(() => Visible("Number"));
        Assert.Equal("Stage_01", Shows("Number"));
    }

    [Fact]
    public void HomePageShowsItsPressAndOpensItsAddressOnRelease()
    {
        Boot();
        Host.Touch(true, X("HomePage"), 40);
        Assert.Equal("homepage_on", Shows("HomePage"));
        // The release is far from the button, yet it still opens the link and restores the idle
        // image.
        Host.Touch(false, 100, 700);
        Assert.Equal("url market://details?id=placeholder.game", Log.Last());
        Assert.Equal("homepage", Shows("HomePage"));
    }

    [Fact]
    public void SampleButtonsHideShowAndReloadTheBanner()
    {
        PlayerPrefs.DeleteAll();
        Host.Boot(true);
        // Clearing the log leaves only the three taps' effects: hide, show, and then a full
        // reload.
        Log.Clear();
        Host.Tap(320, 910);
        Host.Tap(320, 810);
        Host.Tap(320, 710);
        Assert.Equal(new[] { "banner hidden", "banner shown", "AdMob banner", "banner loaded", "banner shown" }, Log);
    }

    [Fact]
    public void TitleButtonsIgnoreTapsWhileMotherFades()
    {
        Boot(("stage", 4));
        TapOn("StartButton");
        Host.Wait(0.1f);
        TapOn("ContButton");
        Until(() => Log.Contains("scene main"));
        // The start-over tap during the fade is ignored, so the stage stays 4 and only one button
        // sound plays.
        Assert.Equal(4, PlayerPrefs.GetInt("stage"));
        Assert.Equal(1, Count("sound BUTTON_OK"));
    }
}
