/*
 * Shows a device's soldier count as "current/max" text on a screen-following entity. Off screen it
 * disables the icon and the text and leaves the object active.
 */
using Dortario.Framework;
using UnityEngine.UI;

public class DeviceSoldierNum : AutoFollowEntity
{
    private Image img;
    private Text txtSoldierNum;

    protected override void OnAwake()
    {
        img = transform.Find("img").GetComponent<Image>();
        txtSoldierNum = this.transform.Find("txtSoldierNum").GetComponent<Text>();
    }

    protected override void OnInScreenView()
    {
        img.enabled = true;
        txtSoldierNum.enabled = true;
    }

    protected override void OnOutScreenView()
    {
        img.enabled = false;
        txtSoldierNum.enabled = false;
    }

    public void InitView(int curSoldierCount, int maxSoldierCount)
    {
        // For example, 3 of 10 soldiers shows "3/10".
        txtSoldierNum.SetText($"{curSoldierCount}/{maxSoldierCount}");
    }
}
