using UnityEngine;

/// <summary>
/// In the play scene: shows an interstitial through AdsManager, at most once per TimeBetweenAds
/// seconds of real time.
/// </summary>
public class TimeControlAds : MonoBehaviour
{
    public static TimeControlAds instance;

    public float TimeBetweenAds = 60f;

    float _NextTimeAds;

    private void Awake()
    {
        instance = this;
    }

    public void ShowAds()
    {
        if (AdsManager.Instance == null)
        {
            return;
        }
        if (Time.realtimeSinceStartup < _NextTimeAds)
        {
            return;
        }
        AdsManager.Instance.ShowIntertitial();
        _NextTimeAds = Time.realtimeSinceStartup + TimeBetweenAds;
    }
}
