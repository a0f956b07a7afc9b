/*
 * Keeps the flash-sale start moment and sale index in PlayerPrefs through a singleton so they
 * persist between sessions; the date is saved as text and parsed back when read.
 */
using System;
using UnityEngine;
using Assets.Scripts.Singleton;
public class FlashSalesLocal : Singleton<FlashSalesLocal>
{

    public void setTimeStartShowFs(DateTime CurrentDate)
    {
        PlayerPrefs.SetString("FS_STARTSHOW", CurrentDate.ToString());
    }

    public DateTime getTimeStartShowFS()
    {
        // Returns DateTime.MinValue when nothing has been saved.
        return PlayerPrefs.HasKey("FS_STARTSHOW") ? DateTime.Parse(PlayerPrefs.GetString("FS_STARTSHOW")) : DateTime.MinValue;
    }

    public void setSalesIndex(int idex)
    {
        PlayerPrefs.SetInt("FS_IDEX", idex);
    }

    public int getSalesIdex()
    {
        // An index that was never set reads as 0.
        return PlayerPrefs.GetInt("FS_IDEX");
    }
}
