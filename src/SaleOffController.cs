/*
 * Runs a timed daily sale offer. Its buttons are hidden at first and, from the second logged day
 * on, shown for a window that starts at the day's first launch. The start is kept in PlayerPrefs
 * so later launches that day keep counting from it. The window length comes from SaleIndex. While
 * the window lasts, Update writes the remaining time as hh:mm:ss to the button and dialog texts,
 * then hides the buttons when it runs out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SaleOffController : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> hotSaleButtonGos;
    [SerializeField]
    private Text timeSaleButtonText;
    [SerializeField]
    private Text timeSaleDialogText;
    [SerializeField]
    private Button saleOffButton;

    private int lastTimeForUsing;
    private bool isInTimeForSale;
    private int TimeForPack;

    /// <summary>
    /// Stored in PlayerPrefs with a default of 0, which gives a two-hour window.
    /// </summary>
    public int SaleIndex
    {
        get
        {
            return PlayerPrefs.GetInt("SALE_INDEX", 0);
        }
        set
        {
            PlayerPrefs.SetInt("SALE_INDEX", value);
        }
    }

    public int LastTime
    {
        get
        {
            return PlayerPrefs.GetInt("SALE_LAST_TIME", 0);
        }
        set
        {
            PlayerPrefs.SetInt("SALE_LAST_TIME", value);
        }
    }

    void Awake()
    {
        ShowButtonHotSale(false);

        // Returning here skips the click listener, and isInTimeForSale stays false, so Update does
        // nothing.
        if (DevOne.LocalAnalytic.LocalAnalytic.Instance.logAppDay < 2)
        {
            return;
        }

        // On the first launch of the day the window start is stored, so later launches that day
        // measure from it, here and in Update.
        if (DevOne.LocalAnalytic.LocalAnalytic.Instance.logAppNumberInDay == 1)
        {
            LastTime = NowDayToSecond();
            lastTimeForUsing = LastTime;

            isInTimeForSale = true;
            ShowButtonHotSale(true);
        }
        else
        {
            lastTimeForUsing = LastTime;
            int timeForSale = GetTimeForSale(SaleIndex);

            int nowTime = NowDayToSecond();
            // Both values are seconds since local midnight. For example, a start at 10:00 (36000)
            // and now 11:30 (41400) give 5400 s used, which is under a 7200 s window; a start at
            // 23:00 and now 00:30 give 5400 s too, a day being added across midnight.
            int timeUsing = (nowTime - LastTime + 86400) % 86400;

            if (timeUsing < timeForSale)
            {
                isInTimeForSale = true;
                ShowButtonHotSale(true);
            }
            else
            {
                isInTimeForSale = false;
                ShowButtonHotSale(false);
            }
        }

        // Computed for both branches, so Update compares against the same length Awake used.
        TimeForPack = GetTimeForSale(SaleIndex);

        saleOffButton.onClick.AddListener(OnSaleOffClicked);
    }

    private void OnSaleOffClicked()
    {
        ShowCurrentDialog();
    }

    private void Update()
    {
        if (!isInTimeForSale)
        {
            return;
        }

        int nowTime = NowDayToSecond();
        // Measured from the cached start. With a 7200 s window and 5400 s used, ShowTime gets 1800
        // and shows 00:30:00.
        int timeUsing = (nowTime - lastTimeForUsing + 86400) % 86400;
        if (timeUsing < TimeForPack)
        {
            ShowButtonHotSale(true);
            ShowTime(TimeForPack - timeUsing);
        }
        else
        {
            isInTimeForSale = false;
            ShowButtonHotSale(false);
        }
    }

    public static int NowDayToSecond()
    {
        // Seconds since local midnight, from 0 to 86399.
        return DateTime.Now.Hour * 3600 + 60 * DateTime.Now.Minute + DateTime.Now.Second;
    }

    private int GetTimeForSale(int index)
    {
        switch (index)
        {
            case 0:
                return 2 * 3600;
            case 1:
                return 2 * 3600;
            case 2:
                return 2 * 3600;
            case 3:
                return 2 * 3600;
            default:
                // Any index other than 0 to 3 gets one hour.
                return 1 * 3600;
        }
    }

    private void ShowCurrentDialog()
    {
    }

    private void ShowButtonHotSale(bool isShow)
    {
        foreach (var go in hotSaleButtonGos)
        {
            go.SetActive(isShow);
        }
    }

    private void ShowTime(int second)
    {
        // Negative values are shown as 00:00:00.
        if (second < 0)
        {
            second = 0;
        }
        TimeSpan time = TimeSpan.FromSeconds(second);
        // Only hours, minutes and seconds are formatted, which covers windows shorter than a day.
        string str = string.Format("{0:D2}:{1:D2}:{2:D2}",
                        time.Hours,
                        time.Minutes,
                        time.Seconds);
        timeSaleButtonText.text = str;
        timeSaleDialogText.text = str;
    }
}
