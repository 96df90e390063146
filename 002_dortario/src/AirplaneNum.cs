/*
 * Shows an airplane's remaining soldier count as current/max over a scene object. OnAwake caches
 * the background image, icon and text from fixed child paths. The screen-view callbacks enable or
 * disable all three components together, so the label is hidden off screen without deactivating
 * its GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 飞机剩余士兵数
/// </summary>
public class AirplaneNum : AutoFollowEntity
{
    private Image bg;
    private Image img;
    private MyText txtSoldierNum;

    protected override void OnAwake()
    {
        bg = transform.GetComponent<Image>();
        img = transform.Find("img").GetComponent<Image>();
        txtSoldierNum = transform.Find("txtSoldierNum").GetComponent<MyText>();
    }
    
    protected override void OnInScreenView()
    {
        bg.enabled = true;
        img.enabled = true;
        txtSoldierNum.enabled = true;
    }
    
    protected override void OnOutScreenView()
    {
        bg.enabled = false;
        img.enabled = false;
        txtSoldierNum.enabled = false;
    }

    public void InitView(int curSoldierCount, int maxSoldierCount)
    {
        // For example, curSoldierCount 3 and maxSoldierCount 10 display "3/10".
        txtSoldierNum.SetText(String.Format("{0}/{1}", curSoldierCount, maxSoldierCount));
    }
}
