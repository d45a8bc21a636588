/*
 * Runs the whole game from saved values and checks the result of each action. Taps and drags go
 * through the host, and then the code checks which sprite each named object shows, what is visible
 * and what the log holds. The collection screen, the ending after the last stage and closing a
 * treasure's info are each driven until a visible result or a logged line appears.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CollectionTests : Play
{
    [Fact]
    public void TheCollectionShowsWonTreasuresTheirInfoAndStoriesAndScrolls()
    {
        // A saved key treasureN unlocks the slot numbered N+1, so treasure1 and treasure20 show as
        // Treasure02 and Treasure21, while their neighbours stay locked.
        Boot(("treasure1", 1), ("treasure20", 1));
        TapOn("CollectionButton");
        Until(() => Shows("Treasure02") == "treasure02");
        Assert.Equal("collection_ItmBG_on", Shows("Treasure21"));
        Assert.Equal("collection_lock", Shows("Treasure01"));
        Assert.Equal("collection_lock", Shows("Treasure22"));

        TapOn("Treasure02");
        Until(() => Shows("Name") == "Treasure02");
        Assert.Equal("treasure02", Shows("TreasureImage"));
        Assert.Equal("About treasure 2.", Shows("Info"));
        // A tap away from the open info closes it within that same tap.
        Host.Tap(140, 480);
        Assert.False(Visible("CollectionInfo(Clone)"));

        // A locked slot still responds: tapping Treasure22 opens story02 with a back button, and
        // tapping that button hides the story again.
        TapOn("Treasure22");
        Until(() => Shows("StoryButton") == "story_Back");
        Assert.Equal("story02", Shows("Story"));
        TapOn("StoryButton");
        Assert.False(Visible("Story"));

        // A 100-pixel drag moves the list 120 units. The 700-pixel drag is held at 400 past
        // Treasure21's start, and the long drag back returns Treasure01 exactly to where it began,
        // so both ends of the list hold.
        float top = Y("Treasure01"), bottom = Y("Treasure21");
        Host.Drag(140, 400, 140, 500);
        Assert.Equal(top + 120, Y("Treasure01"));
        Host.Drag(140, 200, 140, 900);
        Assert.Equal(bottom + 400, Y("Treasure21"));
        Host.Drag(140, 900, 140, 100);
        Assert.Equal(top, Y("Treasure01"));

        // Pressing the back button plays its sound and shows its pressed sprite at once. Releasing
        // elsewhere, at (140, 480), still leaves the collection for the title.
        Host.Touch(true, X("BackButton"), Y("BackButton"));
        Assert.Equal("sound BUTTON_OK2", Log.Last());
        Assert.Equal("collection_back_on", Shows("BackButton"));
        Host.Touch(false, 140, 480);
        Assert.False(Visible("Collections"));
        Assert.True(Visible("StartButton"));
    }

    [Fact]
    public void ClearingTheLastStageEndsTheGameAndComesBackToTheTitle()
    {
        StartGame(19);
        ClearStage();
        Assert.Equal("Clear_ToEND_off", Shows("toNext"));
        TapOn("toNext");
        Assert.Equal("banner hidden", Log.Last(l => l.StartsWith("banner")));
        Until(() => Visible("FadeOut"));
        Until(() => Log.Contains("scene end"));
        Until(() => Visible("FadeIn"));
        Until(() => !Visible("FadeIn"));
        // Clearing stage 19, the last stage, saves treasure24, and the ending waits behind the
        // story button.
        Assert.Equal(1, PlayerPrefs.GetInt("treasure24"));
        Assert.False(Visible("End"));
        TapOn("StoryButton");
        Until(() => Shows("End") == "the_end");
        Until(() => !Visible("Story05"));
        Until(() => !Visible("End"));
        // The second load of the title scene marks the way back from the ending.
        Until(() => Count("scene title") == 2);
        Host.Frame();
        Assert.True(Visible("TitleFade(Clone)"));
        // While the title fade is still visible, the start button gives no sound. Once the fade is
        // gone, the same tap plays BUTTON_OK.
        TapOn("StartButton");
        Assert.NotEqual("sound BUTTON_OK", Log.Last());
        Until(() => !Visible("TitleFade(Clone)"));
        TapOn("StartButton");
        Assert.Equal("sound BUTTON_OK", Log.Last());
    }

    [Fact]
    public void ClosingAnInfoMayPlayTheMovieAdAndNothingElseChanges()
    {
        Boot(("treasure0", 1));
        TapOn("CollectionButton");
        Until(() => Shows("Treasure01") == "treasure01");
        // Opens and closes Treasure01 until the movie ad is logged, at most 20 times. Afterwards
        // the ad must appear only once, and the slot and its saved value must stay as they were.
        int closed = 0;
        for (; !Log.Contains("movie interstitial"); closed++)
        {
            Assert.True(closed < 20);
            TapOn("Treasure01");
            Until(() => Visible("CollectionInfo(Clone)"));
            Host.Tap(140, 480);
            Assert.False(Visible("CollectionInfo(Clone)"));
        }
        Assert.Equal(1, Count("movie interstitial"));
        Assert.Equal("treasure01", Shows("Treasure01"));
        Assert.Equal(1, PlayerPrefs.GetInt("treasure0"));
        TapOn("Treasure01");
        Until(() => Shows("Name") == "Treasure01");
    }
}
