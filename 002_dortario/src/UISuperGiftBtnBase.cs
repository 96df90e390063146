/*
 * Shared behaviour of the gift-button slots. Init finds the button, countdown text and manager
 * icon by fixed child paths, wires the click and starts the slot hidden. Show binds one bundle's
 * sale data, sets the icons and fills the countdown. Hide clears that data. GetBundleId lets
 * UIActMainWindow match slots to bundle ids, and it returns -1 for a slot with no data.
 */
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

#region 视图对象

#region 触发器

#endregion


#endregion

public class UISuperGiftBtnBase : UIElement
{
    /// <summary>
    /// Holds the bundle shown in this slot. Show sets it, while Hide and OnDestroy clear it;
    /// OnCountDown and OnClickBtn read it.
    /// </summary>
    protected Dortario.PB.ActBundleSellData data;
    private ButtonPress buttonPress;
    private MyText myText;
    private Image imgManagerIcon;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        data = null;
    }

    public virtual void Show(Dortario.PB.ActBundleSellData data)
    {
        gameObject.SetActive(true);
        this.data = data;
        var cfg = ActBundleCfgHelper.GetBundleCfgByBundleId(data.BundleId);
        buttonPress.image.SetSpritePath(cfg.baseCfg.IconPath);
        var managerIcon = cfg.baseCfg.ManagerIcon;
        // The manager icon is shown only when the bundle config has a non-empty ManagerIcon path.
        imgManagerIcon.SetActive(!string.IsNullOrEmpty(managerIcon));
        imgManagerIcon.SetSpritePath(managerIcon);
        OnCountDown();
    }

    protected virtual void Init()
    {
        buttonPress = transform.Find("Btn").GetComponent<ButtonPress>();
        // Without a ButtonPress the method logs and returns before wiring the click, finding the
        // text and icon, or hiding the slot.
        if (buttonPress == null)
        {
            Debug.LogError("请添加ButtonPress组件！");
            return;
        }

        buttonPress.AddListener(OnClickBtn);
        myText = transform.Find("CountDown/CountDownTxt").GetComponent<MyText>();
        imgManagerIcon = transform.Find("imgManagerIcon").GetComponent<Image>();
        Hide();
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
        this.data = null;
    }

    protected virtual void OnClickBtn()
    {
        var cfg = ActBundleCfgHelper.GetBundleCfgByBundleId(this.data.BundleId);
        GameEntity.UICtrl.OpenWindow<UIActivitySuperGiftPackWindow>((win) => { win.InitView(cfg.baseCfg); });
    }

    public void OnCountDown()
    {
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }

        // Remaining time is the sale's end time in seconds minus the server timestamp, clamped at
        // 0 so an expired sale shows zero.
        var endTime = data.EndTime.Seconds - GameEntity.DateTimeServer.TimeStamp;
        endTime = endTime > 0 ? endTime : 0;
        myText.SetText(TimeFormatUtils.ToStringUpToHour(endTime));
    }

    /// <summary>
    /// 获取礼包Id
    /// </summary>
    public int GetBundleId()
    {
        if (data != null)
        {
            return data.BundleId;
        }

        return -1;
    }
}
