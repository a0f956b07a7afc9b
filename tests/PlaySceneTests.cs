/*
 * Play gives the scene tests a shared way in. Enter starts a fresh Game with a few PlayerPrefs and
 * clicks through the start screen into a mode and level; the tests then play by host commands such
 * as click, touch, hold, hit, enter, wait, set and drag. The other helpers look objects up by name
 * or type and read whether they are shown and what their Text says. The tests follow whole play
 * paths: loading, charging and launching, slow motion, the shop and jump slots, ropes, hits,
 * winning, restarting, the pause menu, zoom, killer mode, map hazards, upgrades and the simulator.
 */
using System;
using System.Linq;
using Assets.Scripts.Singleton;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

static class Play
{
    // charge and run (by the touch area, as from the second round on), aim in the slow-motion zone
    public static readonly string[] Launch = { "touch 960 540 0.4", "wait 2.8", "enter PlayerBody SLOWMOTION", "touch 1500 800", "wait 0.2" };

    // a player who has done the tutorial, entering a level of a mode from the start screen
    public static Game Enter(bool killer, int gold = 0, int level = 1, Action prefs = null)
    {
        // Created unstarted so PlayerPrefs can be written before the start scene reads them.
        Game game = new Game(false);
        PlayerPrefs.SetInt("PLAYED_BEFORE", 1);
        PlayerPrefs.SetInt("GOLD", gold);
        // The test's own prefs go in after the defaults, so they may overwrite PLAYED_BEFORE or
        // GOLD.
        prefs?.Invoke();
        game.Start();
        // The #level suffix picks which of the same-named level buttons is clicked, so level 2
        // opens the second map.
        game.Do(killer ? "click Killer" : "click Adventure", "click btnLevel(Clone)#" + level);
        return game;
    }

    public static T Of<T>() where T : UnityEngine.Object
    {
        // Returns whatever FindObjectOfType finds first, so it suits types with a single live
        // instance.
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    public static bool Shown(string name)
    {
        // Uses activeInHierarchy, so an active object under an inactive parent counts as hidden;
        // an unknown name fails the test.
        return Game.Find(name).activeInHierarchy;
    }

    public static string Text(string name)
    {
        return Game.Get<Text>(name).text;
    }

    // every isActiveBlood listener belongs to a live player or enemy part
    public static void BloodListenersAreLive()
    {
        // The counts must be equal, so both a leftover listener from a removed part and a part
        // that never registered fail the check.
        int live = UnityEngine.Object.FindObjectsOfType<CollisionControler>().Length + UnityEngine.Object.FindObjectsOfType<Enemy_stickman_component>().Length;
        Assert.Equal(live, EventManager.instance.OnEventListenee.Count(e => e.eventID == EventID.isActiveBlood));
    }
}

public class PlaySceneTests
{
    [Fact]
    public void KillerLevelLoadsItsMapWithEnemiesLivesAndGold()
    {
        using (Game game = Play.Enter(true, 1234))
        {
            // Entering a level switches to the GamePlay scene.
            Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
            Assert.True(Play.Shown("Killer1(Clone)"));
            Assert.Single(GameObject.FindGameObjectsWithTag("Enemy_stickman"));
            Assert.Equal("X 1", Play.Text("txtNumEnemy"));
            // A killer level starts with one enemy and 2 lives, and 1234 gold shows as 1,234.
            Assert.Equal("X 2", Play.Text("txtHealth"));
            Assert.Equal("1,234", Play.Text("txtGoldInGame"));
            // A 2:1 screen; one short wait lets the layout react and hide PnIpadTop.
            Screen.SetResolution(2160, 1080, true);
            game.Do("wait 0.1");
            Assert.False(Play.Shown("PnIpadTop"));
        }
    }

    [Fact]
    public void HudGoldKeepsItsThousandsWhereTheDecimalSignIsAComma()
    {
        Game.InCulture("de-DE", () =>
        {
            using (Game game = Play.Enter(false, 12345))
            {
                // Under de-DE the thousands mark is a dot, so 12345 shows as 12.345.
                Assert.Equal("12.345", Play.Text("txtGoldInGame"));
                game.Do("click btnChooseJump", "click Rock", "click btnBuy");
                // Buying the Rock for 150 leaves 12195, still formatted with the dot.
                Assert.Equal("12.195", Play.Text("txtGoldInGame"));
            }
        });
    }

    [Fact]
    public void HoldingStartChargesTheBarAndReleasingRuns()
    {
        using (Game game = Play.Enter(false))
        {
            UIGameController ui = Play.Of<UIGameController>();
            // Holding btnStart for 0.4 s charges the bar, and Xforce must equal its fill.
            game.Do("hold btnStart 0.4");
            Assert.True(ui.Xforce > 0);
            Assert.Equal(ui._ImagePush.fillAmount, ui.Xforce);
            // A second later the player is running and is past x 5.
            game.Do("wait 1");
            PlayerMoverMent mover = Play.Of<PlayerMoverMent>();
            Assert.True(mover.isrun);
            Assert.True(mover.transform.position.x > 5);
            PlayerController pc = Play.Of<PlayerController>();
            // The ground-hit effect must sit 0.05 below component 13's position, at z 0.
            pc.Effect_Animation_Left();
            Vector3 foot = pc._ListComponentPlayer[13].position;
            Assert.Equal(new Vector3(foot.x, foot.y - .05f, 0), Game.Find("GroundHit(Clone)").transform.position);
        }
    }

    [Fact]
    public void ChargeTintFollowsTheBarBothWaysAndIsBackNextRound()
    {
        using (Game game = Play.Enter(false))
        {
            Image bar = Play.Of<UIGameController>()._ImagePush;
            Color start = bar.color;
            game.Do("hold btnStart 1");
            // Charging raises the bar's green channel above 0.
            Assert.True(bar.color.g > 0);
            // A full round follows: launch, a fatal hit, the restart panel after 3.5 s, then
            // restart; the bar's color must be back where it started.
            game.Do("wait 2.8", "enter PlayerBody SLOWMOTION", "touch 1500 800", "hit Head Ground 40", "wait 3.5", "click btnRestart");
            Assert.Equal(start, bar.color);
        }
    }

    [Fact]
    public void SlowMotionZoneSlowsTimeAndATouchLaunchesTheRagdoll()
    {
        using (Game game = Play.Enter(false))
        {
            game.Do("hold btnStart 0.4", "wait 2.8", "enter PlayerBody SLOWMOTION");
            // The zone slows time to 0.075 and sets the camera size to 15, and only then does a
            // touch count.
            Assert.Equal(0.075f, Time.timeScale, 3);
            Assert.Equal(15f, Camera.main.orthographicSize);
            Assert.True(Play.Of<TouchScreen>().Cantouch);
            // A touch right of centre launches: time goes back to 1, the animator turns off for
            // the ragdoll, and body 15 moves right with gravity 1.
            game.Do("touch 1500 800", "wait 0.2");
            PlayerController pc = Play.Of<PlayerController>();
            Assert.True(pc.isjumped);
            Assert.Equal(1f, Time.timeScale);
            Assert.False(pc.GetComponent<Animator>().enabled);
            Assert.True(pc._listRigi[15].velocity.x > 0);
            Assert.Equal(1f, pc._listRigi[15].gravityScale);
        }
    }

    [Fact]
    public void BoughtJumpTypeDraggedToASlotBecomesTheStunt()
    {
        using (Game game = Play.Enter(false, 1000))
        {
            // Dragging a jump that is not yet bought leaves the slot empty.
            game.Do("click btnChooseJump", "drag Rock JumpSlot1");
            Assert.Null(Game.Get<Slot>("JumpSlot1").item);
            game.Do("click Rock", "click btnBuy", "drag Rock JumpSlot1", "click btnJumpClose", "click Jump1");
            // 1000 gold less the 150 price leaves 850.
            Assert.Equal(850, StorageLocal.Instance.getGold());
            Assert.Equal(1, StorageLocal.Instance.GetIdJumpBuyed("Rock"));
            Assert.False(Play.Shown("PanelChooseJump"));
            // Clicking the slotted Jump1 button picks Rock for both the controller and storage,
            // and shows Rock's sprite.
            Assert.Equal(PlayerController.JumpState.Rock, Play.Of<PlayerController>().CurrentStateJump);
            Assert.Equal(PlayerController.JumpState.Rock, StorageLocal.Instance._JumpPlayerChoosed);
            Assert.Equal("Rock", Game.Get<Image>("Jump1").sprite.name);
            game.Do(Play.Launch);
            PlayerController pc = Play.Of<PlayerController>();
            float[] rock = PlayRulesTests.Table(pc, "_blockStateJumpRock");
            // After the launch, joint 1 has Rock's entries 2 and 3, by the same table rule
            // PlayRulesTests checks.
            Assert.Equal(rock[2], pc._ListHingeJoin[1].limits.min);
            Assert.Equal(rock[3], pc._ListHingeJoin[1].limits.max);
        }
    }

    [Fact]
    public void InTheAirThePlayerRotatesGrabsARopeSwingsAndLetsGo()
    {
        using (Game game = Play.Enter(false))
        {
            game.Do(Play.Launch);
            PlayerController pc = Play.Of<PlayerController>();
            // Rotating left spins body 4 counter-clockwise, which is a positive angular velocity.
            game.Do("hold btnRotateLeft 0.3");
            Assert.True(pc._listRigi[4].angularVelocity > 0);
            // The right hand touching rope segment 3 at speed 5 grabs it: the hand gets a second
            // hinge joint and the rope becomes dynamic.
            game.Do("hit HandRight RopeLadderRope3 5");
            Assert.True(pc.isSwinging);
            Assert.True(pc.HandLeft.GetComponent<HandController>().isholding);
            Assert.Equal(2, pc.HandRight.GetComponents<HingeJoint2D>().Length);
            Assert.Equal(RigidbodyType2D.Dynamic, Game.Find("RopeLadderRope3").GetComponent<Rigidbody2D>().bodyType);
            // Rotating right while swinging pushes body 8 to the right.
            game.Do("hold btnRotateRight 0.3");
            Assert.True(pc._listRigi[8].velocity.x > 0);
            // Letting go removes the added joint, leaving the hand's own one, and clears both
            // swinging and holding.
            game.Do("click btnOffHoldHand", "wait 0.3");
            Assert.False(pc.isSwinging);
            Assert.Single(pc.HandRight.GetComponents<HingeJoint2D>());
            Assert.False(pc.HandRight.GetComponent<HandController>().isholding);
        }
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void HardHitSoundsFlashesBleedsAndLeadsToTheRestartPanel(bool blood)
    {
        using (Game game = Play.Enter(false, 0, 1, () => PlayerPrefs.SetInt("EFFECT_BLOOD", blood ? 1 : 0)))
        {
            game.Do(Play.Launch);
            // Records the sound count so the asserts below see only sounds played after the hit.
            int sounds = SoundManager.Played.Count;
            game.Do("hit Head Ground 40");
            // A sound whose name starts with 99 plays, and the head's first child, the flash,
            // turns on.
            Assert.Contains(SoundManager.Played.Skip(sounds), s => s.StartsWith("99"));
            Assert.True(Game.Find("Head").transform.GetChild(0).gameObject.activeSelf);
            // Blood appears only when EFFECT_BLOOD is 1.
            Assert.Equal(blood, Play.Of<ObjectPool>().ListObjects[0].ListGameObjectPooleds.Any(b => b.activeSelf));
            Assert.False(Play.Shown("RestartPanel"));
            // The panel waits: it is closed right after the hit, and 3.5 s later it is open and
            // the lose sound has played.
            game.Do("wait 3.5");
            Assert.Contains("lose", SoundManager.Played.Skip(sounds));
            Assert.True(Play.Shown("RestartPanel"));
        }
    }

    [Fact]
    public void WinFlagPaysGoldOpensTheNextLevelAndNextLoadsIt()
    {
        using (Game game = Play.Enter(false, 10))
        {
            game.Do(Play.Launch);
            game.Do("enter PlayerBody FLAGWIN", "wait 6");
            Assert.True(Play.Shown("PanelWin"));
            // The win pays 100, so 10 becomes 110, and level 2's lock becomes 1.
            Assert.Equal(110, StorageLocal.Instance.getGold());
            Assert.Equal(1, StorageLocal.Instance.getLevelLock(1));
            game.Do("click btnNext");
            // Next moves to level index 1, marks level 1 passed with 2, swaps Map1 for Map2 and
            // closes the win panel.
            Assert.Equal(1, StorageLocal.Instance.Level);
            Assert.Equal(2, StorageLocal.Instance.getLevelLock(0));
            Assert.True(Play.Shown("Map2(Clone)"));
            Assert.False(Play.Shown("Map1(Clone)"));
            Assert.False(Play.Shown("PanelWin"));
        }
    }

    [Fact]
    public void RestartRebuildsThePlayerResetsObjectsAndEverySecondShowsAnAd()
    {
        using (Game game = Play.Enter(false))
        {
            game.Do(Play.Launch);
            game.Do("hit Head Ground 40", "wait 3.5", "click btnRestart");
            // After the first restart there is no ad yet.
            Assert.Empty(Advertisement.Shown);
            game.Do(Play.Launch);
            GameObject[] moved = { Game.Find("Box"), Game.Find("Stone"), Game.Find("RopeLadderRope3") };
            Vector3[] at = moved.Select(o => o.transform.position).ToArray();
            foreach (GameObject o in moved)
            {
                // Three movable objects are shifted 3 units right, so the restart must put them
                // back.
                o.transform.position += new Vector3(3, 0, 0);
            }
            PlayerController old = Play.Of<PlayerController>();
            game.Do("hit Head Ground 40", "wait 3.5", "click btnRestart");
            // The second restart shows one ad.
            Assert.Single(Advertisement.Shown);
            PlayerController pc = Play.Of<PlayerController>();
            Assert.NotSame(old, pc);
            Assert.False(pc.isjumped);
            // A new controller replaces the old one; it is unlaunched and its root is back at x 0.
            Assert.Equal(0f, pc.transform.root.position.x);
            Assert.Equal(at, moved.Select(o => o.transform.position));
            Assert.False(Play.Shown("RestartPanel"));
            Play.BloodListenersAreLive();
        }
    }

    [Fact]
    public void PauseMenuTabsClickOutContinueAndHome()
    {
        using (Game game = Play.Enter(false))
        {
            game.Do("click btnPause");
            Assert.True(Play.Shown("PanelMenu"));
            // The pause menu stops time.
            Assert.Equal(0f, Time.timeScale);
            game.Do("click btnBloodTab");
            Assert.True(Play.Shown("BGBloodPanel"));
            Assert.False(Play.Shown("BGMenuPanel"));
            // The tab's Outline marks it as the active tab.
            Assert.True(Game.Get<Outline>("btnBloodTab").enabled);
            // Turning the blood toggle off stores 0 as the blood effect setting.
            game.Do("set ToggleBlood 0");
            Assert.Equal(0, StorageLocal.Instance.GetEffectBlood());
            // Clicking outside the menu closes it and brings time back to 1; reopening shows the
            // menu tab again, not the blood tab.
            game.Do("click btnSoundTab", "click ImgOffMenu");
            Assert.False(Play.Shown("PanelMenu"));
            Assert.Equal(1f, Time.timeScale);
            game.Do("click btnPause");
            Assert.True(Play.Shown("BGMenuPanel"));
            game.Do("click btnContinue");
            Assert.False(Play.Shown("PanelMenu"));
            Assert.Equal(1f, Time.timeScale);
            // Home leaves GamePlay for the start scene.
            game.Do("click btnPause", "click btnHome");
            Assert.Equal("StartScene", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void ZoomOutDragsTheViewAndZoomInReturnsToThePlayer()
    {
        using (Game game = Play.Enter(false))
        {
            ProCamera2D cam = Play.Of<ProCamera2D>();
            GameObject target = Game.Find("DragTarget");
            Vector3 start = target.transform.position;
            game.Do("click btnZoom");
            Assert.True(Play.Shown("UICameraControl"));
            // Zoom makes the drag target the camera's only target, widens the view to 35 and
            // blocks pushing.
            Assert.Equal(target.transform, cam.CameraTargets.Single());
            Assert.Equal(35f, Camera.main.orthographicSize);
            Assert.False(Play.Of<GameController>().isCanPush);
            // A touch held for 1 s moves the target.
            game.Do("touch 800 300 1");
            Assert.NotEqual(start, target.transform.position);
            // held still, the target settles where the drag points, whatever the camera's own position
            game.Do("touch 800 300 5");
            // Expected settle height with a 1080-pixel screen: -2*300/1080, about -0.556, with
            // 0.05 allowed either way.
            float y = -2f * 300 / Screen.height;
            Assert.InRange(target.transform.position.y, y - 0.05f, y + 0.05f);
            game.Do("click btnZoom");
            Assert.False(Play.Shown("UICameraControl"));
            Assert.Equal(Play.Of<PlayerController>().transform, cam.CameraTargets.Single());
            // Zooming back returns the target to where it started, follows the player again and
            // sets the size to 20.
            Assert.Equal(start, target.transform.position);
            Assert.Equal(20f, Camera.main.orthographicSize);
        }
    }

    [Fact]
    public void KillerRestartCostsALifeAndABulletKillsTheEnemy()
    {
        using (Game game = Play.Enter(true))
        {
            game.Do(Play.Launch);
            // The fatal hit and restart cost one of the two lives.
            game.Do("hit Head Ground 40", "wait 3.5", "click btnRestart");
            Assert.Equal("X 1", Play.Text("txtHealth"));
            // Waiting 3.1 s lets a bullet appear.
            game.Do("wait 3.1");
            GameObject bullet = Game.Find("Bullet(Clone)");
            Enemy_Stickman enemy = Play.Of<Enemy_Stickman>();
            // The bullet hitting the enemy head at speed 3 kills the enemy and is itself removed,
            // and the Countin panel then reports completion.
            game.Do("hit EnemyHead Bullet(Clone) 3");
            Assert.True(enemy.isdeath);
            Assert.True(bullet == null);
            Assert.Equal("X 0", Play.Text("txtNumEnemy"));
            Assert.True(Game.Get<Coutin>("CountinPanel").isCompleted);
        }
    }

    [Fact]
    public void TntExplodesShotgunFiresBumperFlipsGravityAndEnemiesSpawn()
    {
        // Level 2 needs its parkour lock, index 1, set to 1 before the start.
        using (Game game = Play.Enter(false, 0, 2, () => PlayerPrefs.SetInt("LEVEL_LOCK_PARKOUR_1", 1)))
        {
            Assert.True(Play.Shown("Map2(Clone)"));
            game.Do(Play.Launch);
            PlayerController pc = Play.Of<PlayerController>();
            // The head hitting the TNT at speed 10 sets it off.
            game.Do("hit TNT Head 10");
            Assert.True(Play.Shown("BoomCircle"));
            // the blast pushes the player and an enemy away from it and breaks the player's joints
            game.Do("hit Head BoomCircle 40", "hit EnemyHead BoomCircle 3");
            // The blast pushes the player left and the enemy up, and it turns off the player's
            // first joint.
            Assert.True(pc._RigiPlayer.velocity.x < 0);
            Assert.False(pc._ListHingeJoin[0].enabled);
            Assert.True(Game.Get<Enemy_stickman_component>("EnemyHead")._Enem.GetComponent<Rigidbody2D>().velocity.y > 0);
            // 0.6 s after the blast the TNT is gone; 2.5 s later a shotgun bullet is flying left
            // and a spawned enemy is on the map.
            game.Do("wait 0.6");
            Assert.False(Game.Find("TNT").activeSelf);
            game.Do("wait 2.5");
            Assert.True(Game.Find("Bullet(Clone)").GetComponent<Rigidbody2D>().velocity.x < 0);
            Assert.Contains(Game.Find("Map2(Clone)").GetComponentsInChildren<Enemy_Stickman>(), e => e.name == "Enemy_stickman(Clone)");
            Vector2 v0 = pc._RigiPlayer.velocity;
            // Touching the bumper flips the player's gravity to negative.
            game.Do("hit Bumper Head 5");
            Assert.True(pc._listRigi[0].gravityScale < 0);
            // a second touch during the flip is ignored: one flip and back, each with its push
            game.Do("wait 0.1", "hit Bumper Head 5", "wait 0.3");
            Assert.True(pc._listRigi[0].gravityScale > 0);
            // Two pushes of (4500, 10000) times the fixed step; with a 0.02 step that makes (180,
            // 400) in total.
            Assert.Equal(new Vector2(4500, 10000) * 2 * Time.fixedDeltaTime, pc._RigiPlayer.velocity - v0);
            // the second bumper sounds once while touched and pushes itself up
            game.Do("wait 2");
            int sounds = SoundManager.Played.Count;
            // Two touches in a row play the body-hit sound only once; with a 0.02 step the
            // bumper's velocity is (0, 100).
            game.Do("hit Head Bumper2 3", "hit Head Bumper2 3", "wait 0.1");
            Assert.Single(SoundManager.Played.Skip(sounds), s => s.StartsWith("BodyHit"));
            Assert.Equal(new Vector2(0, 5000 * Time.fixedDeltaTime), Game.Find("Bumper2").GetComponent<Rigidbody2D>().velocity);
            // one player part damages a second enemy after the first, and enemies the spawner removes leave no listener
            Enemy_stickman_component[] heads = { Game.Get<Enemy_stickman_component>("EnemyHead"), Game.Get<Enemy_stickman_component>("EnemyHead#2") };
            // The 1.6 s wait separates the two hits made by the same head.
            game.Do("hit Head EnemyHead 10", "wait 1.6", "hit Head EnemyHead#2 10");
            Assert.All(heads, h => Assert.True(h.GetisDamed()));
            // Waiting 10 s lets the spawner remove its enemies before the listener check.
            game.Do("wait 10");
            Play.BloodListenersAreLive();
        }
    }

    [Fact]
    public void UpgradesSetForcesSimulatorLaunchesAndFpsShows()
    {
        // Starts from force level 3 and rotate level 4.
        using (Game game = Play.Enter(false, 0, 1, () => { PlayerPrefs.SetInt("LEVEL_FORCE", 3); PlayerPrefs.SetInt("LEVEL_ROTATE", 4); }))
        {
            game.Do("click btnPower", "click btnForceAdd", "click btnRotateAdd");
            PlayerController pc = Play.Of<PlayerController>();
            // One more level of each gives luc 1.5 and a rotation speed of 16.
            Assert.Equal(1.5f, pc.luc);
            Assert.Equal(16f, pc.speedRotate);
            // The show command's output includes the fps readout.
            Assert.Contains("fps", game.Do("show"));

            GameController gc = Play.Of<GameController>();
            gc.isSimulator = true;
            // With isSimulator set, setonStart shows the simulator panel instead of the start
            // button.
            gc.setonStart();
            Assert.True(Play.Shown("SimulatorPanel"));
            Assert.False(Play.Shown("btnStart"));
            game.Do("set SliderXforce 12", "click btnSimulate");
            // Fetched again so the asserts read the controller that is live after btnSimulate.
            pc = Play.Of<PlayerController>();
            Assert.True(pc.isSimulator);
            // With the slider at 12 the simulated distance is 20; 4 s later the player has jumped.
            Assert.Equal(20f, pc.DistanceSimulator);
            Assert.True(pc._PlayerMove.isrun);
            game.Do("wait 4");
            Assert.True(pc.isjumped);
        }
    }
}
