/*
 * Start-screen tests that drive a Game harness through launch, daily login, mode and level
 * selection, the lucky wheel, ad rewards, settings and flash sales. Tests that need saved data in
 * place build Game(false), seed PlayerPrefs and then call Start themselves. Relaunch restarts the
 * engine on the same PlayerPrefs file so saved values are read back. Launches writes the launch
 * counters one step behind the wanted ones, and ClearSale resets the static sale flag in
 * FlashSales around the sale tests.
 */
using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartScreenTests
{
    // a later launch on the same PlayerPrefs file
    public static void Relaunch(Game game)
    {
        // The path is read before Engine.Reset and set back after it, and the scenes are
        // registered again, so Start runs as a fresh launch over the same saved file.
        string prefs = Engine.PlayerPrefsPath;
        Engine.Reset();
        Engine.PlayerPrefsPath = prefs;
        Scenes.RegisterAll();
        game.Start();
    }

    // the launch counts LocalAnalytic will reach on the next launch
    static void Launches(int number, int day, int inDay)
    {
        // An inDay of 1 means the next launch opens a new day. For (5, 2, 1) this stores number 4,
        // day 1 and last day yesterday, so the launch counts 5, 2, 1; for (2, 1, 2) it stores
        // number 1, day 1, in-day 1 and last day today, giving 2, 1, 2.
        bool newDay = inDay == 1;
        PlayerPrefs.SetInt("LOG_APP_NUMBER", number - 1);
        PlayerPrefs.SetInt("LOG_APP_DAY", newDay ? day - 1 : day);
        // On a new day the in-day count restarts at 1 whatever is stored here.
        PlayerPrefs.SetInt("LOG_APP_NUMBER_IN_DAY", newDay ? 3 : inDay - 1);
        PlayerPrefs.SetString("LOG_APP_LAST_DAY", DateTime.Now.Date.AddDays(newDay ? -1 : 0).ToString("yyyy-MM-dd"));
    }

    // FlashSales keeps a static "sale playing" flag that a real launch starts without
    static void ClearSale()
    {
        // The field is private, so it is reached through reflection.
        typeof(FlashSales).GetField("isplaying", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    static bool Weekday()
    {
        // The daily reward panel is expected only Monday to Friday, so the login test branches on
        // this.
        return DateTime.Now.DayOfWeek != DayOfWeek.Saturday && DateTime.Now.DayOfWeek != DayOfWeek.Sunday;
    }

    static bool Shown(string name)
    {
        // Uses activeInHierarchy, so an object under a hidden parent counts as not shown.
        return Game.Find(name).activeInHierarchy;
    }

    [Fact]
    public void FirstLaunchOpensLevelZeroInBothModesAndAppliesSavedVolumes()
    {
        using (Game game = new Game(false))
        {
            // Volumes saved before the first Start must reach SoundManager on launch; the loop
            // then checks that both modes start with level 0 open and level 1 locked.
            PlayerPrefs.SetFloat("MUSIC", 0.3f);
            PlayerPrefs.SetFloat("SOUND", 0.6f);
            game.Start();
            Assert.Equal(1, StorageLocal.Instance.getNeverPlayer());
            Assert.Equal(DateTime.MinValue, FlashSalesLocal.Instance.getTimeStartShowFS());
            Assert.Equal(0.3f, SoundManager.MusicVolume);
            Assert.Equal(0.6f, SoundManager.SFXVolume);
            foreach (bool killer in new[] { false, true })
            {
                StorageLocal.Instance.iskillerMode = killer;
                Assert.Equal(1, StorageLocal.Instance.getLevelLock(0));
                Assert.Equal(0, StorageLocal.Instance.getLevelLock(1));
            }
        }
    }

    [Fact]
    public void NewDayResetsSpinsAndShowsTheRewardOnWeekdays()
    {
        using (Game game = new Game(false))
        {
            // ToShortDateString matches the format that GetDateSavePlayerWhenPlayerLogin returns,
            // compared below. A date one day back makes Start treat this as a new login day, so
            // the 3 saved spins drop to 1.
            PlayerPrefs.SetString("LOGIN_DATE", DateTime.Now.Date.AddDays(-1).ToShortDateString());
            PlayerPrefs.SetInt("NUMBER_SPIN", 3);
            game.Start();
            Assert.Equal(1, StorageLocal.Instance.GetNumberSpinning());
            Assert.Equal(DateTime.Now.Date.ToShortDateString(), StorageLocal.Instance.GetDateSavePlayerWhenPlayerLogin());
            Assert.Equal(Weekday(), Shown("pnDailyReward"));
            if (Weekday())
            {
                // Closing must hide the panel again; on weekends it never opens, so there is
                // nothing to close.
                game.Do("click btnClosepnDailyReward");
                Assert.False(Shown("pnDailyReward"));
            }
        }
    }

    [Fact]
    public void SameDayLoginChangesNothing()
    {
        using (Game game = new Game(false))
        {
            // A date of today means no new-day handling: the 3 saved spins stay and no reward
            // panel opens.
            PlayerPrefs.SetString("LOGIN_DATE", DateTime.Now.Date.ToShortDateString());
            PlayerPrefs.SetInt("NUMBER_SPIN", 3);
            game.Start();
            Assert.Equal(3, StorageLocal.Instance.GetNumberSpinning());
            Assert.False(Shown("pnDailyReward"));
        }
    }

    [Fact]
    public void ModesOpenTheirLevelListsAndBackReturnsToTheMenu()
    {
        using (Game game = new Game(false))
        {
            // Marking the player as having played before keeps Adventure on the level list; a
            // fresh player gets the tutorial instead, as the next test shows.
            PlayerPrefs.SetInt("PLAYED_BEFORE", 1);
            game.Start();
            // Fetched once while the menu is up; the same component is then checked after each
            // mode click.
            UISelectLevelControl select = Game.Get<UISelectLevelControl>("BGSelectMap");
            game.Do("click Adventure");
            Assert.True(Shown("BGSelectMap"));
            Assert.False(Shown("BGbtn"));
            // The header sprite tells the modes apart: the parkour sprite for Adventure and the
            // killer sprite for Killer.
            Assert.Same(select.SpriteParkour, select._UILevel.sprite);
            game.Do("click Back");
            Assert.True(Shown("BGbtn"));
            Assert.False(Shown("BGSelectMap"));
            game.Do("click Killer");
            Assert.True(StorageLocal.Instance.iskillerMode);
            Assert.Same(select.SpriteKillerMode, select._UILevel.sprite);
        }
    }

    [Fact]
    public void AdventureLoadsTheTutorialForAPlayerWhoHasNotDoneIt()
    {
        using (Game game = new Game())
        {
            game.Do("click Adventure");
            Assert.True(Shown("LoadingPanel"));
            // The scene change comes only after a delay of just over 3 seconds, while the loading
            // panel is shown.
            game.Do("wait 3.2");
            Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void LevelListGoldKeepsItsThousandsWhereTheDecimalSignIsAComma()
    {
        // In de-DE the group separator is a dot, so 12345 shows as 12.345. After AddGold(250) the
        // label reads 12.595 with no further click, so the text follows gold changes.
        Game.InCulture("de-DE", () =>
        {
            using (Game game = new Game(false))
            {
                PlayerPrefs.SetInt("GOLD", 12345);
                game.Start();
                game.Do("click Killer");
                Assert.Equal("12.345", Game.Get<Text>("txtGold").text);
                StorageLocal.Instance.AddGold(250);
                Assert.Equal("12.595", Game.Get<Text>("txtGold").text);
            }
        });
    }

    [Fact]
    public void OpenLevelLoadsThePlaySceneWithThatModesMapAndLockedOneRefuses()
    {
        using (Game game = new Game(false))
        {
            PlayerPrefs.SetInt("PLAYED_BEFORE", 1);
            game.Start();
            game.Do("click Killer");
            // Killer mode lists 2 levels. The second clone is refused because level 1 is still
            // locked, and the first opens GamePlay at level 0 with the Killer1 map.
            Assert.Equal(2, Game.Find("Content").transform.childCount);
            Assert.Contains("button disabled", game.Do("click btnLevel(Clone)#2"));
            game.Do("click btnLevel(Clone)#1");
            Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
            Assert.Equal(0, StorageLocal.Instance.Level);
            Assert.True(Shown("Killer1(Clone)"));
        }
    }

    [Fact]
    public void SpinTakesOneAndGoldPrizeIsPaidOnOk()
    {
        using (Game game = new Game())
        {
            game.Do("click Spin");
            // A fresh game has one spin, shown on the panel.
            Assert.Equal("1", Game.Get<Text>("txtSpin").text);
            UILuckyWheel wheel = Game.Get<UILuckyWheel>("pnSpin");
            // Every slot gets prize entry 2, so wherever the wheel stops it pays that prize; the
            // asserts below expect it to be 250 gold.
            foreach (UiItemCustom slot in wheel._ListItem)
            {
                slot.itemSpinObj = wheel._ListItemSpin[2];
            }
            game.Do("click btnSpin");
            Assert.Equal(0, StorageLocal.Instance.GetNumberSpinning());
            Assert.True(Shown("pnGift"));
            Assert.EndsWith("250", Game.Get<Text>("txtContent").text);
            // The child count is recorded so the test can check that closing the popup leaves no
            // extra effect objects behind.
            int effects = Game.Find("pnGift").transform.childCount;
            // Gold is paid only after OK and a wait of just over 2 seconds.
            game.Do("click btnOk", "wait 2.1");
            Assert.Equal(250, StorageLocal.Instance.getGold());
            Assert.False(Shown("pnGift"));
            Assert.Equal(effects, Game.Find("pnGift").transform.childCount);
            // With its only spin used, the spin button is disabled.
            Assert.Contains("button disabled", game.Do("click btnSpin"));
            // an item prize shown without an item still sets up the popup
            Game.Get<UIGiftLuchkyWheel>("pnGift").setonStart(ItemSpinType.Item, wheel._ListItemSpin[3], null, null, null);
            // Setting up the item popup adds one child to pnGift.
            Assert.Equal(effects + 1, Game.Find("pnGift").transform.childCount);
        }
    }

    [Theory]
    [InlineData(0, "Lucky Again")]
    [InlineData(1, " Perfect Spin !")]
    [InlineData(3, " Amazing Spin !")]
    [InlineData(5, " Amazing Spin !")]
    public void WheelGrantsWhatThePrizeNames(int prize, string title)
    {
        using (Game game = new Game())
        {
            game.Do("click Spin");
            UILuckyWheel wheel = Game.Get<UILuckyWheel>("pnSpin");
            foreach (UiItemCustom slot in wheel._ListItem)
            {
                // All slots are rigged to one prize index, so each case tests a single prize type.
                slot.itemSpinObj = wheel._ListItemSpin[prize];
            }
            game.Do("click btnSpin");
            ItemSpinType type = wheel._ListItemSpin[prize].Type;
            StorageLocal s = StorageLocal.Instance;
            Assert.Equal(title, Game.Get<Text>("txtTopGiftWheel").text);
            // Each prize grants only what its type names: a skin becomes the current skin, a jump
            // type is marked bought, and an item is chosen. None of them pays gold, which is
            // checked after OK.
            Assert.Equal(type == ItemSpinType.Skins, wheel._ListSkins.Any(k => k.Name == s.GetCurrentSkin()));
            Assert.Equal(type == ItemSpinType.TypeJump, wheel._ListJumpTypes.Any(j => s.GetIdJumpBuyed(j.NameJump) == 1));
            Assert.Equal(type == ItemSpinType.Item, s._ItemPlayeChoosed != PlayerController.ItemState.None);
            game.Do("click btnOk");
            Assert.False(Shown("pnGift"));
            Assert.Equal(0, s.getGold());
        }
    }

    [Fact]
    public void SpinIsLockedAtZeroSpinsUntilOneIsGiven()
    {
        using (Game game = new Game(false))
        {
            // A login dated today skips the daily reset, so the spin count stays 0.
            PlayerPrefs.SetString("LOGIN_DATE", DateTime.Now.Date.ToShortDateString());
            game.Start();
            game.Do("click Spin");
            Assert.Equal("0", Game.Get<Text>("txtSpin").text);
            Assert.True(Game.Get<Image>("ImgLock").enabled);
            Assert.Contains("button disabled", game.Do("click btnSpin"));
            // Calling Spin_Click directly, past the disabled button, still spends nothing and
            // opens no gift, so the zero-spin guard is in the method itself.
            Game.Get<UILuckyWheel>("pnSpin").Spin_Click();
            Assert.Equal(0, StorageLocal.Instance.GetNumberSpinning());
            Assert.False(Shown("pnGift"));
            // Giving a spin updates the lock image and the count at once, without reopening the
            // panel.
            StorageLocal.Instance.SetNumberSpining(1);
            Assert.False(Game.Get<Image>("ImgLock").enabled);
            Assert.Equal("1", Game.Get<Text>("txtSpin").text);
            Assert.StartsWith("clicked", game.Do("click btnSpin"));
        }
    }

    [Fact]
    public void ReadyVideoShowsAdButtonsThatPayGoldAndASpin()
    {
        using (Game game = new Game())
        {
            Assert.False(Shown("btnFreeSpin"));
            // The ad buttons appear only after about 5 seconds, once a video is reported ready.
            game.Do("wait 5.1");
            Assert.True(Shown("btnFreeSpin"));
            Assert.True(Shown("btnSpin250Gold"));
            int spins = StorageLocal.Instance.GetNumberSpinning();
            // The 250-gold button and the free-spin button each pay their reward.
            game.Do("click btnSpin250Gold", "click btnFreeSpin");
            Assert.Equal(250, StorageLocal.Instance.getGold());
            Assert.Equal(spins + 1, StorageLocal.Instance.GetNumberSpinning());
        }
    }

    [Fact]
    public void NoVideoReadyHidesAdButtonsAndPaysNothing()
    {
        try
        {
            using (Game game = new Game(false))
            {
                // Advertisement.Ready is static, so the finally block sets it back to true for the
                // tests that expect a ready video.
                Advertisement.Ready = false;
                game.Start();
                game.Do("wait 6");
                Assert.False(Shown("btnFreeSpin"));
                Assert.False(Shown("btnSpin250Gold"));
                int spins = StorageLocal.Instance.GetNumberSpinning();
                UIStartScreen ui = Game.Get<UIStartScreen>("UIStartScreen");
                // Calling the handlers directly, past the hidden buttons, must still pay nothing.
                ui.ShowAds();
                ui.FreeSpin_Click();
                Assert.Equal(0, StorageLocal.Instance.getGold());
                Assert.Equal(spins, StorageLocal.Instance.GetNumberSpinning());
            }
        }
        finally
        {
            Advertisement.Ready = true;
        }
    }

    [Fact]
    public void SettingsAreSavedAppliedBroadcastAndKept()
    {
        using (Game game = new Game())
        {
            bool? blood = null;
            // The listener records the value broadcast on isActiveBlood; turning the blood toggle
            // off must send false.
            EventManager.instance.RegisterListener(EventID.isActiveBlood, o => blood = (bool)o);
            game.Do("set MusicSlider 0.4", "set SoundSlider 0.2", "set ToggleBlood off",
                "set ToggleSlowmotionOnKill off", "set ToggleSlowmotionOnStart off");
            Game.Get<UIHealthPanel>("UIHealthPanel").color = Color.green;
            Assert.Equal(0.4f, SoundManager.MusicVolume);
            Assert.Equal(0.2f, SoundManager.SFXVolume);
            Assert.False(blood);
            // After the relaunch, the sliders, toggles and volume are read back from the saved
            // settings.
            Relaunch(game);
            Assert.Equal(0.4f, Game.Get<Slider>("MusicSlider").value);
            Assert.Equal(0.2f, SoundManager.SFXVolume);
            Assert.False(Game.Get<Toggle>("ToggleBlood").isOn);
            Assert.False(Game.Get<Toggle>("ToggleSlowmotionOnKill").isOn);
            Assert.False(Game.Get<Toggle>("ToggleSlowmotionOnStart").isOn);
            Assert.Equal(Color.green, Game.Get<Text>("txtBlood").color);
        }
    }

    [Theory]
    [InlineData(2, 1, 2, true)]
    [InlineData(3, 1, 3, false)]
    [InlineData(5, 2, 1, true)]
    [InlineData(8, 2, 6, true)]
    [InlineData(7, 2, 2, false)]
    public void FlashSaleStartsOnlyOnChosenLaunches(int number, int day, int inDay, bool starts)
    {
        // A sale starts on launch 2 of day 1, launch 1 of day 2 and launch 6 of day 2, but not on
        // launch 3 of day 1 or launch 2 of day 2. The static sale flag is cleared before and after
        // each case.
        ClearSale();
        using (Game game = new Game(false))
        {
            Launches(number, day, inDay);
            PlayerPrefs.SetInt("SALE_LAST_TIME", SaleOffController.NowDayToSecond() - 5000);
            game.Start();
            Assert.Equal(starts, Shown("btnHotSale"));
            Assert.Equal(starts, Enumerable.Range(0, 3).Any(i => Shown("PnFlashSalePack" + i)));
            if (starts)
            {
                int index = PlayerPrefs.GetInt("SALE_INDEX");
                // SALE_INDEX picks the pack and its length: 0 for 1 hour, 1 for 2 hours, 2 for 4
                // hours. The timer must read at most 5 seconds under that length.
                int seconds = new[] { 3600, 7200, 14400 }[index];
                Assert.True(Shown("PnFlashSalePack" + index));
                Assert.InRange(TimeSpan.Parse(Game.Get<Text>("txtHotSaleTime").text).TotalSeconds, seconds - 5, seconds);
                // Closing the pack hides it while the sale goes on; the hot-sale button opens the
                // same pack again.
                game.Do("click btnXPack" + index);
                Assert.False(Shown("PnFlashSalePack" + index));
                game.Do("click btnHotSale");
                Assert.True(Shown("PnFlashSalePack" + index));
            }
        }
        ClearSale();
    }

    [Fact]
    public void FlashSaleStillPlayingOnAReturnToTheStartScreenEndsAtItsTimeAcrossMidnight()
    {
        ClearSale();
        using (Game game = new Game(false))
        {
            Launches(2, 1, 2);
            game.Start();
            // back on the start screen after midnight: a start later in the day than now was
            // yesterday, so the 1-hour pack is over
            PlayerPrefs.SetInt("SALE_INDEX", 0);
            PlayerPrefs.SetInt("SALE_LAST_TIME", SaleOffController.NowDayToSecond() + 600);
            // Read as yesterday, the stored start was 86400 - 600 = 85800 seconds ago, far beyond
            // the 3600 seconds of pack 0, so the hot-sale button stays hidden.
            game.Start();
            Assert.False(Shown("btnHotSale"));
        }
        ClearSale();
    }

    // a negative "ago" is a start later in the day than now, so on an earlier day
    [Theory]
    [InlineData(600, true)]
    [InlineData(7300, false)]
    [InlineData(-600, false)]
    public void SalesOnALaterLaunchOfTheDayCountFromTheStoredStart(int ago, bool shown)
    {
        using (Game game = new Game(false))
        {
            // In the previous theory, launch 2 of day 2 starts no new flash sale, so what shows
            // here comes from the stored start; the sale-off timer counts 7200 seconds from it.
            Launches(5, 2, 2);
            PlayerPrefs.SetInt("SALE_LAST_TIME", SaleOffController.NowDayToSecond() - ago);
            game.Start();
            Assert.Equal(shown, Shown("btnSaleOff"));
            Assert.Equal(shown, Shown("btnHotSale"));
            if (shown)
            {
                // For an ago of 600, the timer reads between 6595 and 6600 seconds. An ago of 7300
                // is past the window and -600 falls on an earlier day, so both hide the buttons.
                Assert.InRange(TimeSpan.Parse(Game.Get<Text>("txtSaleOffTime").text).TotalSeconds, 7200 - ago - 5, 7200 - ago);
            }
        }
    }

    [Fact]
    public void BuyGoldPanelClosesExitQuitsAndNotificationsStart()
    {
        using (Game game = new Game(false))
        {
            // Cleared first so the assert proves that Start initializes notifications.
            OneSignal.Initialized = false;
            game.Start();
            Assert.True(OneSignal.Initialized);
            game.Do("click BuyGold");
            Assert.True(Shown("pnBuyGold"));
            game.Do("click btnClosepnBuyGold");
            Assert.False(Shown("pnBuyGold"));
            Assert.True(Shown("MapController"));
            // Exit is checked through Engine.QuitRequested.
            game.Do("click Exit");
            Assert.True(Engine.QuitRequested);
        }
    }
}
