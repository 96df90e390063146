/*
 * Wraps the stored SignInData and gives the sign-in controller read access and the mutations it
 * needs. RecordSignInDay counts a claim. EnterNewDay resets the daily flags and stamps the login
 * time.
 */
using System;
using Dortario.PB;
using UnityEngine;

public class SignInDataService
{
    private SignInData data;

    public SignInDataService(SignInData d)
    {
        data = d;
    }
    
    /// <summary>
    /// The private setters are empty, so these properties only read through to data.
    /// </summary>
    public int SignInDays { get => data.SignInDays; private set {} }
    public bool TodayIsSignIn { get => data.TodayIsSignIn; private set {} }
    public bool SignInWindowHasShown { get => data.SignInWindowHasShown; private set {} }
    public long LastLoginTime { get => data.LastLoginTime; private set {} }
    /// <summary>
    /// Weeks count from 1: with 0 to 6 signed days WeekId is 1, and with 7 it is 2.
    /// </summary>
    public int WeekId => SignInDays / 7 + 1;

    public void RecordSignInDay()
    {
        data.SignInDays++;
        data.TodayIsSignIn = true;
    }

    public void EnterNewDay()
    {
        bool hasReward = false;
        if (data.HasSignInRewardDays.Count > 0)
        {
            hasReward = true;
            // The count becomes the number of reward days. Today counts as signed when that
            // matches the login-day count, and then both lists are emptied.
            data.SignInDays = data.HasSignInRewardDays.Count;
            if (data.SignInDays == data.HasLoginDays.Count)
            {
                data.TodayIsSignIn = true;
            }
            data.HasSignInRewardDays.Clear();
            data.HasLoginDays.Clear();
        }

        if (!hasReward)
        {
            data.TodayIsSignIn = false;
        }
        data.SignInWindowHasShown = false;
        data.LastLoginTime = (long)GameEntity.DateTime.Now.GetLongTimeStamp();
    }
    
    public void SignInWindowPopUp()
    {
        data.SignInWindowHasShown = true;
    }

    public void CleanSignInData()
    {
        data.SignInDays = 0;
        data.TodayIsSignIn = false;
        data.SignInWindowHasShown = false;
        // Stamping now keeps EnterNewDay's date check from rolling over again until the next
        // calendar day.
        data.LastLoginTime = (long)GameEntity.DateTime.Now.GetLongTimeStamp();
        GameEntity.EventCtrl.TriggerEvent("Event_SignInStatusChanged");
    }
}
