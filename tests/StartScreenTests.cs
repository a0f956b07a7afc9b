using Assets.Scripts.Singleton;
using UnityEngine;
using Xunit;

public class StartScreenTests
{
    [Fact]
    public void FirstLaunchOpensLevelZeroInBothModesAndAppliesSavedVolumes()
    {
        using (Game game = new Game(false))
        {
            PlayerPrefs.SetFloat("MUSIC", 0.3f);
            game.Start();
            Assert.Equal(1, StorageLocal.Instance.getNeverPlayer());
            Assert.Equal(0.3f, SoundManager.MusicVolume);
            foreach (bool killer in new[] { false, true })
            {
                StorageLocal.Instance.iskillerMode = killer;
                Assert.Equal(1, StorageLocal.Instance.getLevelLock(0));
                Assert.Equal(0, StorageLocal.Instance.getLevelLock(1));
            }
        }
    }
}
