/*
 * Pins the game's play rules to worked values: each test enters a level through Play.Enter, drives
 * it with host commands or direct controller calls, and reads back PlayerPrefs, HUD texts,
 * component fields and private tables. The rules covered are level locks, lives, the continue
 * countdown, ad counting, the charge bar, aim limits, joint and item states, shop prices and enemy
 * death thresholds. Every test runs inside its own Game, so the engine and PlayerPrefs start
 * fresh.
 */
using System.Linq;
using System.Reflection;
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PlayRulesTests
{
    [Theory]
    [InlineData(true, 0, 1)]
    [InlineData(false, 2, 2)]
    public void WinOpensTheNextLevelOfItsModeAndNextMarksThisOnePassed(bool killer, int nextBefore, int nextAfter)
    {
        // Locks are kept per mode: key is the played mode's prefix, and other is the other mode's,
        // which the win must leave at 0.
        string key = killer ? "LEVEL_LOCK_KILLER_" : "LEVEL_LOCK_PARKOUR_";
        string other = killer ? "LEVEL_LOCK_PARKOUR_" : "LEVEL_LOCK_KILLER_";
        // The prefs action sets level 2's lock (index 1) before start: 0 in the killer case, 2 in
        // the parkour case.
        using (Game game = Play.Enter(killer, 0, 1, () => PlayerPrefs.SetInt(key + 1, nextBefore)))
        {
            game.Do(Play.Launch);
            // Killer mode is won by killing its one enemy at speed 10, and parkour by reaching the
            // flag; the 6-second wait lets the win panel open.
            game.Do(killer ? "hit EnemyHead Ground 10" : "enter PlayerBody FLAGWIN", "wait 6");
            Assert.True(Play.Shown("PanelWin"));
            // A win raises the next lock to at least 1 but leaves a 2 as it is, so the parkour
            // case stays 2.
            Assert.Equal(nextAfter, PlayerPrefs.GetInt(key + 1));
            Assert.Equal(1, PlayerPrefs.GetInt(key + 0));
            Assert.Equal(0, PlayerPrefs.GetInt(other + 1));
            // Next turns this level's lock from 1 to 2 and moves to level index 1 without touching
            // the next lock.
            game.Do("click btnNext");
            Assert.Equal(2, PlayerPrefs.GetInt(key + 0));
            Assert.Equal(nextAfter, PlayerPrefs.GetInt(key + 1));
            Assert.Equal(1, StorageLocal.Instance.Level);
        }
    }

    [Fact]
    public void EachKillerRestartCostsALifeAndWithNoneTheMapResetsAndLivesRefill()
    {
        using (Game game = Play.Enter(true))
        {
            // Comparing object identity tells a restart that keeps the map from one that builds a
            // new one.
            GameObject map = Game.Find("Killer1(Clone)");
            foreach (string lives in new[] { "X 1", "X 0" })
            {
                // Each restart costs one of the 2 lives, first 2 to 1 and then 1 to 0, and the
                // same map stays.
                game.Do("click btnPause", "click btnMenuRestart");
                Assert.Equal(lives, Play.Text("txtHealth"));
                Assert.Same(map, Game.Find("Killer1(Clone)"));
            }
            // A restart with no lives left refills them to 2, swaps in a new map and deactivates
            // the old one.
            game.Do("click btnPause", "click btnMenuRestart");
            Assert.Equal("X 2", Play.Text("txtHealth"));
            Assert.NotSame(map, Game.Find("Killer1(Clone)"));
            Assert.False(map.activeSelf);

            // killing every enemy spends the lives: the next restart brings a fresh map
            game.Do("hit EnemyHead Ground 10");
            Assert.Equal("X 0", Play.Text("txtNumEnemy"));
            game.Do("click btnPause", "click btnMenuRestart");
            Assert.Equal("X 2", Play.Text("txtHealth"));
            Assert.Equal("X 1", Play.Text("txtNumEnemy"));
        }
    }

    [Fact]
    public void ContinuePanelWaitsForTheCountdownWhichAHitRestartsAndPauseHalts()
    {
        using (Game game = Play.Enter(false))
        {
            game.Do(Play.Launch);
            // A hit at speed 40 starts the continue countdown; a second hit after 2.5 s starts it
            // over, so 5 s pass with no panel.
            game.Do("hit Head Ground 40", "wait 2.5");
            Assert.False(Play.Shown("RestartPanel"));
            game.Do("hit Head Ground 40", "wait 2.5");
            Assert.False(Play.Shown("RestartPanel"));
            GameController gc = Play.Of<GameController>();
            float counted = gc.countimetimeCaculatorBeforeReStart;
            // With timeScale at 0 the countdown field must not move over 2 seconds, so the
            // countdown runs on scaled time.
            Time.timeScale = 0;
            game.Do("wait 2");
            Assert.Equal(counted, gc.countimetimeCaculatorBeforeReStart);
            Assert.False(Play.Shown("RestartPanel"));
            Time.timeScale = 1;
            // Back at timeScale 1, the panel opens 2.5 + 0.6 = 3.1 s after the last hit, so the
            // countdown lies between 2.5 and 3.1 s.
            game.Do("wait 0.6");
            Assert.True(Play.Shown("RestartPanel"));
        }
    }

    [Fact]
    public void AnAdShowsOnEverySecondRestart()
    {
        using (Game game = Play.Enter(false))
        {
            GameController gc = Play.Of<GameController>();
            // With zero time between ads, only the restart count decides.
            Play.Of<TimeControlAds>().TimeBetweenAds = 0;
            // Expected values after each of four restarts: the counter alternates 2, 1, and an ad
            // is added on the second and fourth restarts.
            int[] counter = { 2, 1, 2, 1 };
            int[] ads = { 0, 1, 1, 2 };
            for (int i = 0; i < 4; i++)
            {
                game.Do("click btnPause", "click btnMenuRestart");
                Assert.Equal(counter[i], gc.CountReStart);
                Assert.Equal(ads[i], Advertisement.Shown.Count);
            }
            // Loading the next level puts the counter back at 2, and every ad shown uses the
            // placement video.
            gc.LoadNextLevel();
            Assert.Equal(2, gc.CountReStart);
            Assert.All(Advertisement.Shown, p => Assert.Equal("video", p));
        }
    }

    [Fact]
    public void ChargeBarBouncesBetweenEmptyAndFullAndTheReleaseFillIsTheForce()
    {
        using (Game game = Play.Enter(false))
        {
            UIGameController ui = Play.Of<UIGameController>();
            PlayerController pc = Play.Of<PlayerController>();
            float luc = pc.luc;
            // Build.Pointers gives btnStart's down and up handlers, so the test can hold the
            // button while it steps frame by frame.
            var pointer = Build.Pointers[Game.Find("btnStart")];
            pointer.down();
            float[] fills = new float[90];
            for (int i = 0; i < fills.Length; i++)
            {
                // On every step the fill and Xforce must agree, so Xforce is the bar's value.
                Engine.Step();
                fills[i] = ui._ImagePush.fillAmount;
                Assert.Equal(fills[i], ui.Xforce);
            }
            pointer.up();
            Engine.Step();
            // The fill stays within 0..1 give or take 0.03 and reaches at least 0.97. It then
            // drops under 0.2 and is rising again on the last frame, so the bar goes up and down.
            Assert.All(fills, f => Assert.InRange(f, -0.03f, 1.03f));
            int top = System.Array.IndexOf(fills, fills.Max());
            Assert.True(fills[top] >= 0.97f);
            Assert.True(fills.Skip(top).Min() < 0.2f);
            Assert.True(fills.Last() > fills[fills.Length - 2]);
            // After release, luc is its old value times the last fill, to 4 decimals; an old luc
            // of 1 and a fill of 0.5 give 0.5.
            Assert.Equal(luc * fills.Last(), pc.luc, 4);
        }
    }

    [Theory]
    [InlineData(300, 700)]
    [InlineData(300, 300)]
    [InlineData(1900, 700)]
    public void AimBelowThePlayerForcesYDownAndXIsCappedAt30(float x, float y)
    {
        using (Game game = Play.Enter(false))
        {
            // Runs only the first three launch steps: charged, running and in the slow-motion
            // zone, but not yet aimed.
            game.Do(Play.Launch.Take(3).ToArray());
            PlayerController pc = Play.Of<PlayerController>();
            float playerY = pc.transform.position.y;
            float yBefore = pc.LevelUptoForceY;
            game.Do("touch " + x + " " + y, "wait 0.2");
            Vector3 aim = Play.Of<TouchScreen>()._Direction;
            // Expected aim: x is capped at 30. y becomes minus the size of LevelUptoForceY when
            // the aim's whole-number y is below the player's, and is otherwise kept.
            float ex = Mathf.Min(aim.x, 30);
            float ey = (int)aim.y < (int)playerY ? -Mathf.Abs(yBefore) : aim.y;
            Vector2 v = pc._listRigi[15].velocity;
            Assert.True(pc.isjumped);
            // A screen x past the 960 centre of the 1920-wide screen must aim past 30, so the 1900
            // case exercises the cap.
            Assert.Equal(x > 960, aim.x > 30);
            Assert.Equal(System.Math.Sign(ey), System.Math.Sign(v.y));
            // The launch velocity keeps the ratio (ex/10)/(ey/8); with ex 30 and ey 8, v.x/v.y is
            // 3.
            Assert.Equal((ex / 10) / (ey / 8), v.x / v.y, 3);
        }
    }

    [Theory]
    [InlineData(PlayerController.JumpState.None, "_normalState")]
    [InlineData(PlayerController.JumpState.Rock, "_blockStateJumpRock")]
    [InlineData(PlayerController.JumpState.Superman, "_blockStateJumpSuperman")]
    [InlineData(PlayerController.JumpState.breaker, "_breaker")]
    [InlineData(PlayerController.JumpState.hold, "_blockStateHold")]
    public void JumpStateAppliesPairIOfItsTableToJointI(PlayerController.JumpState state, string table)
    {
        using (Game game = Play.Enter(false))
        {
            PlayerController pc = Play.Of<PlayerController>();
            // Setting the state and then calling ChangeJumpState applies the table named in the
            // case.
            pc.CurrentStateJump = state;
            pc.ChangeJumpState();
            float[] limits = Table(pc, table);
            // Joint i takes its min from entry 2i and its max from entry 2i+1, so joint 1 uses
            // entries 2 and 3.
            for (int i = 0; i < pc._ListHingeJoin.Length; i++)
            {
                Assert.Equal(limits[2 * i], pc._ListHingeJoin[i].limits.min);
                Assert.Equal(limits[2 * i + 1], pc._ListHingeJoin[i].limits.max);
            }
        }
    }

    internal static float[] Table(PlayerController pc, string name)
    {
        // Reads a private instance field of the controller by name; with an unknown name GetField
        // returns null and the call throws NullReferenceException.
        return (float[])typeof(PlayerController).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pc);
    }

    [Theory]
    [InlineData(PlayerController.ItemState.None)]
    [InlineData(PlayerController.ItemState.BoxingGloves)]
    public void ItemStateNShowsOnlyItems2NMinus2And2NMinus1(PlayerController.ItemState item)
    {
        using (Game game = Play.Enter(false))
        {
            PlayerController pc = Play.Of<PlayerController>();
            // The sword is set first, so the items it showed must be hidden again by the next
            // change.
            pc.CurrentStateItems = PlayerController.ItemState.sword;
            pc.ChangeItemState();
            pc.CurrentStateItems = item;
            pc.ChangeItemState();
            int n = (int)item;
            for (int i = 0; i < pc._ListItems.Length; i++)
            {
                // Item state n must show only items 2n-2 and 2n-1; n 2 shows items 2 and 3, and n
                // 0 shows none.
                Assert.Equal(n > 0 && (i == 2 * n - 2 || i == 2 * n - 1), pc._ListItems[i].gameObject.activeSelf);
            }
        }
    }

    [Theory]
    [InlineData(149, false)]
    [InlineData(150, true)]
    public void JumpTypeIsSoldOnlyForEnoughGold(int gold, bool sold)
    {
        // Entering with 149 or 150 gold brackets the Rock's price of 150, so a sale leaves 0.
        using (Game game = Play.Enter(false, gold))
        {
            game.Do("click btnChooseJump", "click Rock", "click btnBuy");
            Assert.Equal(sold ? 0 : gold, StorageLocal.Instance.getGold());
            Assert.Equal(sold ? 1 : 0, StorageLocal.Instance.GetIdJumpBuyed("Rock"));
            // The buy panel closes whether or not the sale went through.
            Assert.False(Play.Shown("BuyJumpPanel"));
        }
    }

    [Theory]
    [InlineData(0.5f, false, false)]
    [InlineData(1f, true, false)]
    [InlineData(5.5f, true, true)]
    public void EnemyDiesAtSpeedFromItsHealthAndBleedsAndIsTintedOnlyAbove5(float speed, bool dies, bool blood)
    {
        using (Game game = Play.Enter(true))
        {
            // The lone enemy's head hits the ground at the given speed: 0.5 leaves it alive, 1
            // kills it, and only 5.5 also bleeds and tints it.
            game.Do("hit EnemyHead Ground " + speed);
            Assert.Equal(dies, Play.Of<Enemy_Stickman>().isdeath);
            Assert.Equal(dies ? "X 0" : "X 1", Play.Text("txtNumEnemy"));
            // The first pool's objects are read as the blood; any active one means blood was
            // spawned.
            Assert.Equal(blood, Play.Of<ObjectPool>().ListObjects[0].ListGameObjectPooleds.Any(b => b.activeSelf));
            Assert.Equal(blood, Game.Get<ChangeColor>("EnemyHead").issubColor);
        }
    }
}
