/*
 * At startup, compares today's date with the last login date kept by StorageLocal; on a first
 * login or a new day it resets spins to numberSpin, saves today, and shows the daily reward panel
 * on weekdays.
 */
using Assets.Scripts.Singleton;
using System;
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    private string _CurrentDate;
    private string _SaveDate;
    public UIStartScreen _ui;
    public int numberSpin = 1;
    void Start()
    {
        _CurrentDate = DateTime.Now.Date.ToShortDateString();           
        _SaveDate = Singleton<StorageLocal>.Instance.GetDateSavePlayerWhenPlayerLogin();

        print(_CurrentDate);
        print(_SaveDate);
        if (_SaveDate != string.Empty)
        {
            // The saved string was written from _CurrentDate, so both parse in the same culture
            // format.
            TimeSpan ts = DateTime.Parse(_CurrentDate).Date - DateTime.Parse(_SaveDate);
           

            // Saved yesterday gives 1; a same-day or later saved date gives zero or less, changing
            // nothing.
            if (ts.Days>0)
            { 
                Singleton<StorageLocal>.Instance.SetNumberSpining(numberSpin);
                Singleton<StorageLocal>.Instance.SetDateSavePlayerWhenPlayerLogin(_CurrentDate);
                var day = DateTime.Now.DayOfWeek;
                // Weekends still reset spins and date; only the panel stays hidden.
                if (day != DayOfWeek.Saturday &&day != DayOfWeek.Sunday)
                {
                    _ui.pnDailyReward.SetActive(true);
                }
                 
            }
        }
        else
        {
            Singleton<StorageLocal>.Instance.SetNumberSpining(numberSpin);
            Singleton<StorageLocal>.Instance.SetDateSavePlayerWhenPlayerLogin(_CurrentDate);
            var day = DateTime.Now.DayOfWeek;
            if (day != DayOfWeek.Saturday && day != DayOfWeek.Sunday)
            {
                _ui.pnDailyReward.SetActive(true);
            }
        }
    }
}
