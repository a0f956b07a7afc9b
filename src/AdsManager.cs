/*
 * Plays Unity Ads reward videos and interstitials. A reward is granted only from the show
 * callback, which receives the requested RewardType through the lambda, and only when the result
 * is Finished, so a skipped or failed video gives nothing. Both Show methods do nothing while
 * their placement is not ready, so callers can use IsRewardLoaded to decide whether to offer a
 * reward.
 */
using Assets.Scripts.Singleton;
using UnityEngine.Advertisements;

/// <summary>
/// Shows ads through UnityEngine.Advertisements. A finished reward video gives 250 gold (ForCoin)
/// or one spin (ForSpin).
/// </summary>
public class AdsManager : DevOne.Patterns.Singleton<AdsManager>
{
    public enum RewardType
    {
        ForCoin,
        ForSpin
    }

    public string RewardPlacement = "rewardVideo";
    public string IntertitialPlacement = "video";

    public override void InitInAwake()
    {
    }

    public bool IsRewardLoaded()
    {
        return Advertisement.IsReady(RewardPlacement);
    }

    public void ShowReward(RewardType type)
    {
        if (!Advertisement.IsReady(RewardPlacement))
        {
            return;
        }
        ShowOptions options = new ShowOptions();
        options.resultCallback = result => OnRewardResult(result, type);
        Advertisement.Show(RewardPlacement, options);
    }

    void OnRewardResult(ShowResult result, RewardType type)
    {
        if (result != ShowResult.Finished)
        {
            return;
        }
        if (type == RewardType.ForCoin)
        {
            // Goes through setGold, so OnChangeGold is posted with the new total.
            StorageLocal.Instance.AddGold(250);
        }
        else
        {
            // Going through SetNumberSpining posts OnchangeNumberSpin with the new count.
            StorageLocal.Instance.SetNumberSpining(StorageLocal.Instance.GetNumberSpinning() + 1);
        }
    }

    public void ShowIntertitial()
    {
        if (Advertisement.IsReady(IntertitialPlacement))
        {
            Advertisement.Show(IntertitialPlacement);
        }
    }
}
