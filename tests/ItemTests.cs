/*
 * Checks the items that fly across a stage and the traps on the path. Tests wait on the item
 * mover's x position, double-tap near it to catch it, and then follow the effect that the caught
 * item's kind sets off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests : Play
{
    /// <summary>
    /// Screen name of the spawned mover, used with Visible and X.
    /// </summary>
    const string Mover = "ItemMover(Clone)";

    [Fact]
    public void ATrapBitingThePlayerSendsHimBackToWhereTheStepBegan()
    {
        // On saved stage 3, the tap after the first step walks into a trap.
        StartGame(3);
        Step();
        Assert.Equal("257 230", At("Player"));
        Until(InWindow);
        Host.Tap(320, 480);
        Until(() => Log.Contains("sound TRAPDAMAGE"));
        Assert.Equal("player_surprise", Shows("Player"));
        // The timeout is in seconds, so Until allows only 12 frames here.
        Until(() => Log.Contains("sound LITTLEWAKE"), 0.2f);
        Assert.True(Visible("SleepIcon2"));
        Assert.False(Visible("SleepIcon3"));
        Host.Wait(0.95f);
        Until(() => Shows("Player") == "player_wait");
        // When the player recovers, he stands where the step began and not at the trap.
        Assert.Equal("257 230", At("Player"));
    }

    [Fact]
    public void TheItemFliesInWaitsAtTheLeftTurnsAndLeavesRight()
    {
        StartGame(1);
        Until(() => Visible(Mover));
        Assert.False(Visible("Number"));
        Host.Frame();
        // One frame after the stage label goes, the mover is past x 600, so it enters from the
        // right.
        Assert.True(X(Mover) > 600);
        Assert.True(Visible("DoubleTapInfo"));
        Until(() => X(Mover) < 35);
        float left = X(Mover);
        Host.Wait(0.5f);
        // At the left it stays put for half a second before it turns back.
        Assert.Equal(left, X(Mover));
        Until(() => X(Mover) > left + 100);
        Until(() => !Visible(Mover));
        Assert.False(Visible("DoubleTapInfo"));
    }

    [Fact]
    public void ADoubleTapNearTheItemCatchesItWithOneOfThreeEffects()
    {
        StartGame(3);
        // The miss first drops a sleep icon, so a zzz catch has one to restore.
        Miss();
        var seen = new HashSet<string>();
        while (seen.Count < 3)
        {
            // Each pass waits up to 60 seconds (3600 frames) for the mover to come within 60 of
            // the player while the walk icon shows.
            Until(() => Visible(Mover) && Visible("WalkIcon") && Math.Abs(X(Mover) - X("Player")) < 60, 60);
            // The kind is read before the catch, because the mover disappears afterward.
            string kind = Shows("item");
            int caught = Count("sound ITEMGET");
            Host.DoubleTap(X("Player"), 480);
            Until(() => Shows("Player") == "player_catch");
            Until(() => Count("sound ITEMGET") > caught);
            Assert.True(Visible("ItemParticle(Clone)"));
            Assert.False(Visible("DoubleTapInfo"));
            Until(() => !Visible(Mover));
            switch (kind)
            {
                case "item_rateUP":
                    Assert.True(Visible("ItemEasyMove(Clone)"));
                    Until(() => Shows("WalkIcon").StartsWith("icon_superslow"));
                    Until(() => !Visible("ItemEasyMove(Clone)"));
                    Until(() => Shows("WalkIcon").StartsWith("icon_normal"));
                    break;
                case "item_zzz":
                    // On the first zzz catch only, MORESLEEP must come after the latest ITEMGET.
                    if (!seen.Contains(kind)) Assert.Equal("sound MORESLEEP", Log.Last(l => l == "sound MORESLEEP" || l == "sound ITEMGET"));
                    Assert.True(Visible("SleepIcon3"));
                    break;
                case "item_trap":
                    Assert.True(Visible("ItemStopTrap(Clone)"));
                    Assert.Equal(2, Seen("Trap"));
                    // While the stop effect is on screen, no mover appears and every trap shows
                    // its idle image; once it ends, some trap bites again.
                    for (int frame = 0; Visible("ItemStopTrap(Clone)"); frame++, Host.Frame())
                    {
                        Assert.False(Visible(Mover));
                        Assert.All(Host.Screen().Where(l => l.StartsWith("Trap ")), l => Assert.EndsWith(" trap", l));
                    }
                    Until(() => Host.Screen().Any(l => l.StartsWith("Trap ") && l.EndsWith("trap_bite")));
                    break;
            }
            seen.Add(kind);
        }
    }

    [Fact]
    public void ADoubleTapWhileThePlayerWalksDoesNotCatch()
    {
        StartGame(1);
        Until(InWindow);
        Host.Tap(320, 480);
        Until(() => Shows("Player") == "player_walk");
        Host.DoubleTap(320, 480);
        Until(() => Shows("Player") == "player_wait");
        // A double tap during a walk is neither a catch nor a miss.
        Assert.DoesNotContain(Log, l => l == "sound ITEMGET" || l == "sound MISS");
    }
}
