/*
 * Plays the tutorial end to end through scripted input commands, checking the panels, label text
 * and stored progress after each stage. A missed round must show PanelAgain, three head hits count
 * up to "(3 / 3)", and the bonus grants 500 gold to buy and equip the Wounded jump.
 */
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// One launch cycle reused by every stage; with no target entered after it, the round ends in
    /// PanelAgain.
    /// </summary>
    static readonly string[] Round = { "hold btnStart 0.4", "wait 2.8", "enter PlayerBody SLOWMOTION", "touch 1500 800" };

    [Fact]
    public void ThreeTargetsBonusGoldJumpPurchaseThenCompletedMarksItDone()
    {
        using (Game game = new Game())
        {
            game.Do("click Adventure", "wait 3.5");
            Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);
            game.Do(Round);
            game.Do("wait 3.5");
            Assert.True(Play.Shown("PanelAgain"));
            game.Do("click btnAgainOk");
            // n picks both the target and the expected suffix, e.g. n=2 enters Target2 Head and
            // expects "(2 / 3)".
            for (int n = 1; n <= 3; n++)
            {
                game.Do(Round);
                game.Do("enter Target" + n + " Head", "wait 3.5");
                Assert.True(Play.Shown("PanelGoodJob"));
                Assert.EndsWith("(" + n + " / 3)", Play.Text("txtTop"));
                game.Do("click btnGoodJobOk");
            }
            // With the start button locked, a touch on the screen neither charges nor launches.
            game.Do("touch 960 540 0.4");
            Assert.True(Play.Shown("pnHelp2"));
            Assert.True(Play.Of<UIGameController>().CanPress);
            game.Do("click btnOkHelp2", "click btnBonusOk");
            Assert.Equal(500, StorageLocal.Instance.getGold());
            game.Do("click btnChooseJump", "click Wounded", "click btnBuy", "drag Wounded JumpSlot3", "click btnJumpClose", "click Jump3");
            Assert.Equal(PlayerController.JumpState.Wounded, StorageLocal.Instance._JumpPlayerChoosed);
            // The played-before flag stays false until the final hit brings up PanelCompleted.
            Assert.False(StorageLocal.Instance.isPlayedBefore());
            game.Do(Round);
            game.Do("enter Target1 Head", "wait 3.5");
            Assert.True(Play.Shown("PanelCompleted"));
            Assert.True(StorageLocal.Instance.isPlayedBefore());
            // Gold falls from 500 to 400 between the purchase and the end.
            Assert.Equal(400, StorageLocal.Instance.getGold());
        }
    }
}
