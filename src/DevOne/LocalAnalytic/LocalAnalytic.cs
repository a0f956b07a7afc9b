using System;
using UnityEngine;

namespace DevOne.LocalAnalytic
{
    /// <summary>
    /// Counts app launches, saved in PlayerPrefs: all of them, the days with a launch, and today's.
    /// </summary>
    public class LocalAnalytic : DevOne.Patterns.Singleton<LocalAnalytic>
    {
        public int logAppNumber;
        public int logAppDay;
        public int logAppNumberInDay;

        public override void InitInAwake()
        {
            // Days are told apart by the local calendar date.
            string today = DateTime.Now.Date.ToString("yyyy-MM-dd");

            logAppNumber = PlayerPrefs.GetInt("LOG_APP_NUMBER", 0) + 1;
            logAppDay = PlayerPrefs.GetInt("LOG_APP_DAY", 0);
            logAppNumberInDay = PlayerPrefs.GetInt("LOG_APP_NUMBER_IN_DAY", 0);

            if (PlayerPrefs.GetString("LOG_APP_LAST_DAY", string.Empty) != today)
            {
                logAppDay++;
                logAppNumberInDay = 1;
            }
            else
            {
                logAppNumberInDay++;
            }

            PlayerPrefs.SetInt("LOG_APP_NUMBER", logAppNumber);
            PlayerPrefs.SetInt("LOG_APP_DAY", logAppDay);
            PlayerPrefs.SetInt("LOG_APP_NUMBER_IN_DAY", logAppNumberInDay);
            PlayerPrefs.SetString("LOG_APP_LAST_DAY", today);
        }
    }
}
