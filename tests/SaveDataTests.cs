/*
 * Tests for saved player data: level locks kept apart per mode, the reset done by SetonStart, and
 * the launch counters of LocalAnalytic. Each test wraps a Game in a using block and works through
 * StorageLocal.Instance, and two of them call StartScreenTests.Relaunch to read values back from
 * the same PlayerPrefs file after a restart.
 */
using System;
using Assets.Scripts.Singleton;
using DevOne.LocalAnalytic;
using UnityEngine;
using Xunit;

public class SaveDataTests
{
    [Fact]
    public void LevelLocksAreKeptPerModeAndAllPassedNeedsEveryLevel()
    {
        using (Game game = new Game())
        {
            StorageLocal s = StorageLocal.Instance;
            s.iskillerMode = false;
            s.setLevelLock(0, 2);
            // Only level 0 holds 2 so far, so GetAllmapisOvered(2) gives 0; once level 1 holds 2
            // as well, it gives 1.
            Assert.Equal(0, s.GetAllmapisOvered(2));
            s.setLevelLock(1, 2);
            Assert.Equal(1, s.GetAllmapisOvered(2));
            // Switching iskillerMode reads the other mode's locks, which still hold their
            // first-launch values (level 0 at 1, level 1 at 0), so the check drops back to 0.
            s.iskillerMode = true;
            Assert.Equal(1, s.getLevelLock(0));
            Assert.Equal(0, s.getLevelLock(1));
            Assert.Equal(0, s.GetAllmapisOvered(2));
        }
    }

    [Fact]
    public void SetonStartBringsProgressBackToAFirstLaunch()
    {
        using (Game game = new Game())
        {
            StorageLocal s = StorageLocal.Instance;
            s.setGold(500);
            s.setLevelLockParkour(1, 2);
            s.setLevelLockKillerMode(1, 1);
            s.setPlayedbefore(true);
            s.SetCurrentSkin("Blue");
            s.SetIdJumpBuyed("Ninja", 1);
            s.SetNumberSpining(0);
            s.Setmusic(0.5f);
            PlayerPrefs.SetInt("LEVEL_FORCE", 3);
            s.SetonStart();
            StartScreenTests.Relaunch(game);
            // The instance is fetched again after the relaunch, so the asserts see what was loaded
            // from PlayerPrefs.
            s = StorageLocal.Instance;
            Assert.Equal(0, s.getGold());
            Assert.False(s.isPlayedBefore());
            Assert.Equal(string.Empty, s.GetCurrentSkin());
            Assert.Equal(0, s.GetIdJumpBuyed("Ninja"));
            Assert.Equal(0, s.GetLevelForce());
            // The reset leaves one spin rather than the 0 set above, and keeps the music volume at
            // 0.5.
            Assert.Equal(1, s.GetNumberSpinning());
            Assert.Equal(0.5f, s.GetMusic());
            foreach (bool killer in new[] { false, true })
            {
                s.iskillerMode = killer;
                Assert.Equal(1, s.getLevelLock(0));
                Assert.Equal(0, s.getLevelLock(1));
            }
        }
    }

    [Fact]
    public void LaunchesAreCountedInAllByDayAndWithinTheDay()
    {
        using (Game game = new Game())
        {
            Assert.Equal(new[] { 1, 1, 1 }, Counts());
            StartScreenTests.Relaunch(game);
            Assert.Equal(new[] { 2, 1, 2 }, Counts());
            // Moving the last launch day back to yesterday makes the next launch a new day: the
            // total goes from 2 to 3, the day count from 1 to 2, and the count within the day
            // restarts at 1.
            PlayerPrefs.SetString("LOG_APP_LAST_DAY", DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd"));
            StartScreenTests.Relaunch(game);
            Assert.Equal(new[] { 3, 2, 1 }, Counts());
        }
    }

    static int[] Counts()
    {
        LocalAnalytic a = LocalAnalytic.Instance;
        return new[] { a.logAppNumber, a.logAppDay, a.logAppNumberInDay };
    }
}
