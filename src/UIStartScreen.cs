/*
 * Main menu controller. Awake resets the time scale, applies first-run unlocks, hides the ad
 * buttons and applies the stored volumes. Start positions the timer labels and starts a coroutine
 * that shows the spin buttons once a rewarded ad is ready. The mode buttons hide the menu panels
 * on HUDGameControl, set StorageLocal.iskillerMode and rebuild the level list through
 * UISelectLevelControl.Start, and setonStart puts the menu panels back. The ad buttons request a
 * reward from AdsManager and hide themselves for a few seconds.
 */
using Assets.Scripts.Singleton;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIStartScreen : MonoBehaviour {

   

    public UISelectLevelControl _HudSelectLevel;
    public GameObject Spin;

    public GameObject pnNotEnoughtGold;

    public GameObject pnBuyGold;

    public GameObject pnDailyReward;

    public GameObject _MapDemo;

    public GameObject btnFreeSpin;
    public GameObject btnSpin250Gold;

    public Transform txTime1;
    public Transform txtTime2;

    private void Awake()
    {
        // Requests full screen at the display's current resolution, then turns fullScreen off
        // straight after.
        Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        Screen.fullScreen = false;

        btnFreeSpin.SetActive(false);
        btnSpin250Gold.SetActive(false);

        // Brings time back to normal in case a pausing panel, such as the help panel, left
        // timeScale at 0.
        Time.timeScale = 1.0f;
        _HudSelectLevel = FindObjectOfType<UISelectLevelControl>();


      
        // First run only: unlocks level 0 in both modes and marks the player as having played.
        if (StorageLocal.Instance.getNeverPlayer() == 0)
        {
            StorageLocal.Instance.setLevelLockParkour(0, 1);
            StorageLocal.Instance.setLevelLockKillerMode(0, 1);
            StorageLocal.Instance.setPlayerGame(true);
        }

        this.RegisterListener(EventID.OnbtnDailyRewardClick, OnbtnDailyEvent);

        SoundManager.SetVolumeMusic(StorageLocal.Instance.GetMusic());
        SoundManager.SetVolumeSFX(StorageLocal.Instance.GetSound());

    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnbtnDailyRewardClick, OnbtnDailyEvent);
    }

    private static void UnlockMapForTest()
    {
        // Unlocks indices 0 through 23 in both modes.
        for (int i = 0; i < 24; i++) {
            StorageLocal.Instance.setLevelLockParkour(i, 1);
            StorageLocal.Instance.setLevelLockKillerMode(i, 1);
        }
    }

    private void Start()
    {
        CheckSize();
        StartCoroutine(DelayLoadAds(5f));
    }

    /// <summary>
    /// Polls every time seconds for as long as this object runs the coroutine. Once either the
    /// Unity Ads rewardVideo placement or AdsManager reports a reward ready, it shows both spin
    /// buttons; it never hides them.
    /// </summary>
    IEnumerator DelayLoadAds(float time)
    {
        while (true)
        {
            yield return new WaitForSeconds(time);
            if (UnityEngine.Advertisements.Advertisement.IsReady("rewardVideo")
                    || AdsManager.Instance.IsRewardLoaded())
            {
                btnFreeSpin.SetActive(true);
                btnSpin250Gold.SetActive(true);
            }
        }
    }

    void OnbtnDailyEvent(object obj)
    {
      
        pnDailyReward.SetActive(false);
    }

   
    /// <summary>
    /// Restores the main menu panels; UISelectLevelControl.Back_Click calls this.
    /// </summary>
    public void setonStart()
    {
        HUDGameControl.instance.BGbtn.gameObject.SetActive(true);
        HUDGameControl.instance.BGSelectMap.gameObject.SetActive(false);
        HUDGameControl.instance.MapController.SetActive(true);
        HUDGameControl.instance.pnBtn.SetActive(true);
    }

    public void pnBuyGold_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();
        pnBuyGold.SetActive(true);
    }

    public void Adventure_Click()
    {
        // Players marked as having done the tutorial go straight to the parkour level list; the
        // rest load the Tutorial scene.
        bool playedBefore = StorageLocal.Instance.isPlayedBefore();
        

        if (playedBefore)
        {
            HUDGameControl.instance.SoundBtn_Click();
            HUDGameControl.instance.BGbtn.SetActive(false);
            // Set before the Start call below, because that Start reads iskillerMode to pick the
            // parkour maps.
            StorageLocal.Instance.iskillerMode = false;
            HUDGameControl.instance.BGSelectMap.SetActive(true);
            HUDGameControl.instance.MapController.SetActive(false);
            HUDGameControl.instance.pnBtn.SetActive(false);

            HUDGameControl.instance.BGSelectMap.GetComponent<UISelectLevelControl>().Start();
        }
        else
        {
            StartCoroutine(LoadNewScene());
        }
    }

    /// <summary>
    /// The 3 second wait runs in scaled time. Single mode unloads this scene, which ends the
    /// coroutine along with it.
    /// </summary>
    IEnumerator LoadNewScene()
    {

        HUDGameControl.instance.LoadingPanel.SetActive(true);
        yield return new WaitForSeconds(3);
        print("loading....");

        var async = SceneManager.LoadSceneAsync("Tutorial", LoadSceneMode.Single);

        while (!async.isDone)
        {
            yield return null;
        }
    }

    public void killermode_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();
        HUDGameControl.instance.BGbtn.SetActive(false);
        HUDGameControl.instance.MapController.SetActive(false);
        // Set before BGSelectMap's Start runs so it loads the killermode maps.
        StorageLocal.Instance.iskillerMode = true;
        HUDGameControl.instance.BGSelectMap.SetActive(true);
        HUDGameControl.instance.pnBtn.SetActive(false);


        HUDGameControl.instance.BGSelectMap.GetComponent<UISelectLevelControl>().Start();
    }


    public void SpinOn()
    {
        HUDGameControl.instance.SoundBtn_Click();
        _MapDemo.SetActive(false);
        this.Spin.SetActive(true);
    }

    public void btnExit_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();
        Application.Quit();
    }

    public void ShowAds()
    {
        HUDGameControl.instance.SoundBtn_Click();
        AdsManager.Instance.ShowReward(AdsManager.RewardType.ForCoin);
        // After a request, the coin button stays hidden for 10 seconds and the free spin button
        // for 5.
        StartCoroutine(DelayActivebtn(btnSpin250Gold, 10f));
    }

    public void FreeSpin_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();
        AdsManager.Instance.ShowReward(AdsManager.RewardType.ForSpin);
        StartCoroutine(DelayActivebtn(btnFreeSpin, 5f));
    }

    /// <summary>
    /// Hides go, waits in scaled time and shows it again; while Time.timeScale is 0 the wait never
    /// finishes.
    /// </summary>
    IEnumerator DelayActivebtn(GameObject go, float time)
    {
        go.SetActive(false);

        yield return new WaitForSeconds(time);

        go.SetActive(true);
    }



    public void ShowReward()
    {
        AdsManager.Instance.ShowReward(AdsManager.RewardType.ForCoin);
    }
    public void ShowItertial()
    {
        AdsManager.Instance.ShowIntertitial();
    }

    /// <summary>
    /// Blocks the calling thread for the whole request. Only status codes 200 to 298 count as
    /// success: 200 is read, while 299 or 404 gives an empty string. Exceptions inside the try also
    /// give an empty string, but one thrown by WebRequest.Create reaches the caller.
    /// </summary>
    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        //We are limiting the array to 80 so we don't have
                        //to parse the entire html document
                        char[] cs = new char[80];
                        int count = reader.Read(cs, 0, cs.Length);
                        html = new string(cs, 0, count);
                    }
                }
            }
        }
        catch
        {
            return string.Empty;
        }
        return html;
    }

    #region Private Fucntion

    private void CheckSize() {
        // Width over height as a float: 1920x1080 gives 1.78 and takes the first branch, 2340x1080
        // gives 2.17 and takes the last. All three branches assign the same positions.
        float currentSZ = (float)Screen.width / Screen.height;
        // 16:9
        if (1.65f < currentSZ && currentSZ < 1.8f) {
            txTime1.localPosition = new Vector3(323.0f, 180.2f, 0.0f);
            txtTime2.localPosition = new Vector3(407.4f, 179.8f);
        } else if (currentSZ < 2.0f) {
            txTime1.localPosition = new Vector3(323.0f, 180.2f, 0.0f);
            txtTime2.localPosition = new Vector3(407.4f, 179.8f);
        } else {
            txTime1.localPosition = new Vector3(323.0f, 180.2f, 0.0f);
            txtTime2.localPosition = new Vector3(407.4f, 179.8f);
        }
    }
    #endregion
}
