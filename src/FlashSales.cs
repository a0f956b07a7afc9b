using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a timed sale offer on chosen app launches: picks one pack, stores the start second of the
/// day, and shows hot-sale buttons with a countdown until that pack's duration runs out.
/// </summary>
public class FlashSales : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> Packs;
    [SerializeField]
    private List<GameObject> hotSaleButtonGos;
    [SerializeField]
    private Text timeSaleButtonText;

    [SerializeField]
    private Text timeSaleDialogText;
    
    [SerializeField]
    private Text timesalebuttons;

    [SerializeField]
    private Button saleOffButton;

    private int lastTimeForUsing = 0;

    private bool isInTimeForSale = false;

    private int TimeForPack; 

    /// <summary>
    /// Persisted so a later launch outside the start condition still counts down the same pack's
    /// duration.
    /// </summary>
    public int SaleIndex
    {
        get { return PlayerPrefs.GetInt("SALE_INDEX", 0); }
        set { PlayerPrefs.SetInt("SALE_INDEX", value);}
    }

    /// <summary>
    /// Seconds since midnight when the sale began, kept across launches.
    /// </summary>
    public int LastTime
    {
        get { return PlayerPrefs.GetInt("SALE_LAST_TIME", 0);}
        set { PlayerPrefs.SetInt("SALE_LAST_TIME", value); }
    }

    // INIT : LAST TIME BEGIN AND ACTIVE POPUP OFF
    private void Awake()
    {
        Debug.LogWarning("Fs Awake");
        ShowButtonHotSale(false);
	    // The first recorded launch never starts or resumes a sale.
	    if (DevOne.Patterns.Singleton<DevOne.LocalAnalytic.LocalAnalytic>.Instance.logAppNumber < 2)
	    {
		    Debug.LogWarning("Return");
		    return;
	    }
	    
        // BEGIN SALE OFF
        
        var isBeginSaleCondition1 = (DevOne.Patterns.Singleton<DevOne.LocalAnalytic.LocalAnalytic>.Instance.logAppNumberInDay == 2 || DevOne.Patterns.Singleton<DevOne.LocalAnalytic.LocalAnalytic>.Instance.logAppNumberInDay == 6) && DevOne.Patterns.Singleton<DevOne.LocalAnalytic.LocalAnalytic>.Instance.logAppDay == 1;
        var isBeginSaleCondition2 = DevOne.Patterns.Singleton<DevOne.LocalAnalytic.LocalAnalytic>.Instance.logAppDay > 1 && (DevOne.Patterns.Singleton<DevOne.LocalAnalytic.LocalAnalytic>.Instance.logAppNumberInDay == 1 || DevOne.Patterns.Singleton<DevOne.LocalAnalytic.LocalAnalytic>.Instance.logAppNumberInDay == 6);
        
        if (isBeginSaleCondition1 || isBeginSaleCondition2) 
        {
	        Debug.LogWarning("SHOW POP SALE OFF");
	        // IF NOT SHOW => BEGIN SHOW POP SALE OFF
	        if (isplaying == false)
	        {
		        // Int Range excludes the upper bound, so the index is always a valid slot in
		        // Packs; Packs must not be empty here.
		        SaleIndex = UnityEngine.Random.Range(0, Packs.Count);
		        Packs[SaleIndex].SetActive(true);
		        // TIME IN GAME
		        // TIME BEGIN
		        // FORMAT : TIME IN DAY TO SECOND
		        LastTime = NowDayToSecond();
		        lastTimeForUsing = LastTime;
		        isplaying = true;
	        }
	        // ON HOT SALE BUTTON
	        isInTimeForSale = true;
	        ShowButtonHotSale(true);
	        
        }
        // PLAYED SALE OFF 0.. N TIME BUT NOT RESET APP
        else
        {
	        Debug.LogWarning("SHOW POP SALE OFF 1111111");
	        // CHECK TIME HIEN TAI 
	        var checkTimeEnoughToShowSaleOff = GetTimeForSale(SaleIndex);
	        var nowToSecond = NowDayToSecond();
	        // Both values are seconds of the day, so a start later in the day than now was on an
	        // earlier day: a day is added to keep the distance from going negative.
	        var distanceTime = (nowToSecond - LastTime + 86400) % 86400;
	        if (distanceTime < checkTimeEnoughToShowSaleOff)
	        {
		        Debug.LogWarning("AAA");
		        isInTimeForSale = true;
		        ShowButtonHotSale(true);
	        }
	        else
	        {
		        Debug.LogWarning("BBB");
		        isInTimeForSale = false;
		        ShowButtonHotSale(false);
	        }
	        
        }
        
        // SHOW CALCULATE TIME FOR SALE NEXT (1S / 1)
        TimeForPack = GetTimeForSale(SaleIndex);
        
        // REGISTER SALE LOCAL OF THIS CLASS
        saleOffButton.onClick.AddListener(OnSaleOffClicked);
        // Clearing the static flag lets the next qualifying launch pick a new pack.
        if (isInTimeForSale == false)
        {
	        isplaying = false;
        }
    }
    // WHEN TIME NOT ENOUGH => OFF HOT SALE BUTTON( STILL HAVE POP ON)
    private void Update()
    {
        // Once the sale has expired it stays off until the next Awake.
        if (isInTimeForSale == false)
        {
	        return;
        }

        var nowToSecondUpdate = NowDayToSecond();
        var distanceTimeUpdate = (nowToSecondUpdate - LastTime + 86400) % 86400;
        if (distanceTimeUpdate < TimeForPack)
        {
	        ShowButtonHotSale(true);
	        // Remaining seconds; for example a 2-hour pack started 3000 s ago shows 7200 - 3000 =
	        // 4200 s, 01:10:00.
	        ShowTime(TimeForPack - distanceTimeUpdate);
        }
        else
        {
	        isInTimeForSale = false;
	        ShowButtonHotSale(false);
        }
    }
    
    private void OnDisable()
    {
	    timeSaleDialogText.text = string.Empty;
	    timesalebuttons.text = string.Empty;
    }

    void ShowTime(int v)
    {
	    // Clamped so TimeSpan never formats a negative duration.
	    if (v < 0)
	    {
		    v = 0;
	    }
	    TimeSpan t = TimeSpan.FromSeconds(v);
	    string formattedTime = String.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
	    timeSaleButtonText.text = formattedTime;
	    
	    // Time appear in sale off popup
	    timeSaleDialogText.text = t.Hours.ToString("D2") + ":" + t.Minutes.ToString("D2");
	    timesalebuttons.text = t.Seconds.ToString("D2");
	    
    }
    int NowDayToSecond()
    {
	    return DateTime.Now.Hour * 3600 + 60 * DateTime.Now.Minute + DateTime.Now.Second;
    }
    void OnSaleOffClicked()
    {
        ShowCurrentDialog();
    }

    private void ShowCurrentDialog()
    {
       Packs[SaleIndex].SetActive(true);
    }
    
    
    /// <summary>
    /// Sale length in seconds per pack index: 0 gives 1 h, 1 gives 2 h, 2 gives 4 h, any other
    /// gives 1 h.
    /// </summary>
    int GetTimeForSale(int saleIndex)
    {
	    switch (saleIndex)
	    {
		    case 0:
			    return 1 * 3600;
		    case 1:
			    return 2 * 3600;
		    case 2:
			    return 4 * 3600;
		    default:
			    return 1 * 3600;
	    }

    }

    void ShowButtonHotSale(bool v)
    {
	    for (int i = 0; i < hotSaleButtonGos.Count; i++)
	    {
		    hotSaleButtonGos[i].SetActive(v);
	    }
    }
    
    private static bool isplaying = false;

}
