/*
 * Tracks when a double-income period ends, stored as a timestamp in the save data. A period is
 * active while that end time, converted to local time, is later than the game clock. The remaining
 * time is reported in seconds and never drops below zero.
 */
using System;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;

public class DoubleIncomeDataService
{
    public DoubleIncomeDataService(DoubleIncomeData d)
    {
        this.data = d;
    }
    DoubleIncomeData data;
    
    public bool IsInDouble()
    {
        return data.DoubleEndTime.ToLocalDateTime() > GameEntity.DateTime.Now;
    }

    public float GetDoubleLeftSeconds()
    {
        // For example, an end 90 s ahead gives 90, and an end 10 s in the past gives 0 instead of
        // -10.
        return Mathf.Max(0, (float)(data.DoubleEndTime.ToLocalDateTime() - GameEntity.DateTime.Now).TotalSeconds);
    }


    public void SetDoubleEndTime(DateTime endTime)
    {
        this.data.DoubleEndTime = endTime.ToTimeStramp();
    }
}
