/*
 * Tests the level map: a watched video gives the current level three stars and unlocks the next,
 * across a restart, and stored stars decide which level is current.
 */
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using Xunit;

/// <summary>The map: a watched video unlocks the next level.</summary>
public class MapTests : TestBase
{
    static int Stars(int level) => new PlayerPrefsMapProgressManager().LoadLevelStarsCount(level);

    [Fact]
    public void WatchedVideoUnlocksTheNextLevelAndTheStarsPersist()
    {
        Host.Load("map");
        Assert.Equal(1, WatchVideo.currentLevelNumber);
        Assert.Contains("WatchVideoButton", Host.Show());

        Host.Run("click OnMouseDown");
        Assert.Equal(3, Stars(1));
        Assert.False(WatchVideo.IsLevelLocked(2));
        Assert.DoesNotContain("WatchVideoButton", Host.Show());

        // The map has to open on level 2 after the restart, which shows that the first click's
        // stars were stored.
        Engine.Restart();
        Host.Load("map");
        Assert.Equal(2, WatchVideo.currentLevelNumber);
        Host.Run("click OnMouseDown");
        Assert.Equal(3, Stars(2));
        Assert.DoesNotContain("WatchVideoButton", Host.Show());
    }

    [Fact]
    public void OneStarOpensTheNextLevelAndTheFirstLockedLevelEndsTheSearch()
    {
        // One star on level 1 opens level 2, which has none, so level 2 stays current even though
        // level 3 already holds three stars.
        LevelsMap.CompleteLevel(1, 1);
        LevelsMap.CompleteLevel(3, 3);
        Host.Load("map");
        Assert.Equal(2, WatchVideo.currentLevelNumber);
    }
}
