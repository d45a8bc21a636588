using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the host as a player would: boots with saved values, taps what the screen shows, waits on it.
public abstract class Play : IDisposable
{
    protected static List<string> Log { get { return World.log; } }

    protected static void Boot(params (string key, int value)[] saved)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        Host.Boot();
        Host.Wait(0.1f);
    }

    protected static string[] Line(string name) { return Host.Screen().Select(l => l.Split(' ', 4)).FirstOrDefault(p => p[0] == name); }
    protected static bool Visible(string name) { return Line(name) != null; }
    protected static string Shows(string name) { return Line(name)?[3] ?? ""; }
    protected static string At(string name) { return Line(name)[1] + " " + Line(name)[2]; }
    protected static float X(string name) { return float.Parse(Line(name)[1], CultureInfo.InvariantCulture); }
    protected static float Y(string name) { return float.Parse(Line(name)[2], CultureInfo.InvariantCulture); }
    protected static int Count(string line) { return Log.Count(l => l == line); }
    protected static int Seen(string name) { return Host.Screen().Count(l => l.StartsWith(name + " ")); }

    protected static void TapOn(string name)
    {
        Assert.True(Visible(name), name + " is not on screen");
        Host.Tap(X(name), Y(name));
    }

    protected static void Until(Func<bool> done, float seconds = 20)
    {
        for (int frame = 0; !done(); frame++)
        {
            Assert.True(frame < seconds * 60, "timed out");
            Host.Frame();
        }
    }

    // Starts the game on a saved stage and waits through the stories, the tutorial and the countdown.
    protected static void StartGame(int stage, params (string key, int value)[] saved)
    {
        Boot(saved.Append(("stage", stage)).ToArray());
        TapOn("StartButton");
        Until(() => Visible("GameStart"));
        if (stage == 0)
        {
            Until(() => !Visible("FadeIn"));
            TapOn("StoryButton");
            TapOn("TutorialPage1");
            Until(() => !Visible("TutorialPage1"));
            TapOn("TutorialPage2");
        }
        Until(() => !Visible("GameStart"));
    }

    protected static bool InWindow() { return Shows("WalkIcon").EndsWith("_on"); }

    // One tap in the walk window, then the wait until the player stands again.
    protected static void Step()
    {
        Until(InWindow);
        Host.Tap(320, 480);
        Until(() => !Visible("WalkIcon"));
        Until(() => Visible("WalkIcon") || Visible("openIcon") || Visible("GameOver"));
    }

    // One tap outside the walk window.
    protected static void Miss()
    {
        Until(InWindow);
        Until(() => !InWindow());
        Host.Tap(320, 480);
        Until(() => !Visible("WalkIcon"));
        Until(() => Visible("WalkIcon") || Visible("GameOver"));
    }

    // Walks to the box and opens it, starting again after a game over.
    protected static void ClearStage()
    {
        for (int frame = 0; !Visible("ItemGet"); frame++)
        {
            Assert.True(frame < 60 * 180, "stage not cleared");
            if (Visible("toRetry")) TapOn("toRetry");
            else if (Visible("openIcon")) Host.Tap(320, 480);
            else if (InWindow() && !Visible("GameStart")) Step();
            else Host.Frame();
        }
        Host.Frame();
    }

    public void Dispose() { Assert.DoesNotContain(Log, l => l.Contains("Exception")); }
}
