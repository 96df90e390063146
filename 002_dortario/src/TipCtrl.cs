/*
 * Turns gameplay requests for tips, prompts, info bubbles and hint fingers into UI windows: most
 * methods call GameEntity.UICtrl.OpenWindow with a callback that passes the arguments to the
 * window once it is open. Text tips can treat the message as a language id and swap in the
 * looked-up text first. Lock tips get a system's lock message from SystemCtrl and reuse Tip. Only
 * the finger hint keeps state: one finger is kept at a time, and a request counter lets a later
 * request or HideTipFinger cancel a finger that is still loading.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class TipCtrl : BaseCtrl
{
    public void TxtTipWorld(string msg, Vector3 uiWorldPos, float time = 1.0f,bool languageNeedFormat = true)
    {
        // When true, msg is a language id rather than display text, and it is replaced via
        // LanguageCtrl.GetById with Language.Default before the window opens, so callers passing
        // ready text must pass false.
        if (languageNeedFormat)
        {
            msg = GameEntity.LanguageCtrl.GetById(msg, Language.Default);
        }

        GameEntity.UICtrl.OpenWindow<TxtTip>((tip) =>
        {
            tip.InitTip(msg, uiWorldPos, time);
        });

    }

    /// <summary>
    /// Shows a text tip in UITipWindow, with yStart and yTo defaulting to 600 and 700; these, the
    /// time and an optional text color are passed to the window's InitTip.
    /// </summary>
    public void Tip(string msg,float yStart = 600, float yTo = 700, float time = 1.0f,bool languageNeedFormat = true, Color? textColor = null)
    {
        if (languageNeedFormat)
        {
            msg = GameEntity.LanguageCtrl.GetById(msg, Language.Default);
        }
 
        GameEntity.UICtrl.OpenWindow<UITipWindow>((tip) =>
        {
            tip.InitTip(msg, yStart, yTo, time,textColor);
        });
    }

    public void TipTask(Data_SprintAct_Task cfg)
    {
        GameEntity.UICtrl.OpenWindow<UITaskTipWindow>((tip) =>
        {
            tip.InitTip(cfg);
        });
    }

    public void TipMainTask(int taskID)
    {
        // If a main-task tip is already open, it is re-initialised with the new taskID instead of
        // opening a second window.
        if (GameEntity.UICtrl.HasOpen<UIMainTaskTipWindow>())
        {
            GameEntity.UICtrl.GetOpenWindow<UIMainTaskTipWindow>().InitView(taskID);
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UIMainTaskTipWindow>((win) =>
            {
                win.InitView(taskID);
            });
        }
    }

    public void TipLoading()
    {
        GameEntity.UICtrl.OpenWindow<UILoadingTipWindow>((tip) =>
        {
            tip.InitTip(20f);
        });
    }

    public void HideTipLoading()
    {
        GameEntity.UICtrl.CloseWindow<UILoadingTipWindow>();
    }

    public void ShowGearItemTip(int slotId, Vector3 pos)
    {
        GameEntity.UICtrl.OpenWindow<UIGearItemTip>((tip) =>
        {
            tip.InitView(slotId,pos);
        });
    }

    public void CommonTipBox(string title, string desc, string btnText, Action callback = null, float maskAlpha = 0.5f)
    {
        GameEntity.UICtrl.OpenWindow<UICommonNotification>((tip) =>
        {
            tip.InitViewOneBtn(title, desc, btnText, callback, maskAlpha);
        });
    }
    /// <summary>
    /// In the two-button variant, each button gets its own text, callback and color, defaulting to
    /// red for the first and green for the second.
    /// </summary>
    public void CommonTipBox(string title, string desc, string btnOneText, string btnTwoText, Action callback1 = null, Action callback2 = null, UICommonNotification.BtnColor btnOneColor = UICommonNotification.BtnColor.Red, UICommonNotification.BtnColor btnTwoColor = UICommonNotification.BtnColor.Green)
    {
        GameEntity.UICtrl.OpenWindow<UICommonNotification>((tip) =>
        {
            tip.InitViewTwoBtn(title, desc, btnOneText, btnTwoText, callback1, callback2, btnOneColor, btnTwoColor);
        });
    }

    public void SystemLockTip(Dortario.PB.SystemIDEnum systemID)
    {
        string str = GameEntity.SystemCtrl.GetSystemLockTips(systemID);

        // Passes false for languageNeedFormat, so the string from GetSystemLockTips is shown as
        // returned and not looked up again as a language id.
        Tip(str, 600, 700, 1.0f, false);
    }

    public void TabLockTip(MainTabEnum tab)
    {
        // A locked tab is mapped to its system id and reuses the system lock message.
        Dortario.PB.SystemIDEnum systemID = MainTabCfgHelper.GetTabSystemId(tab);
        SystemLockTip(systemID);
    }

    public void ShowCommonPropBubbleWindow(int propId, Transform propTran)
    {
        GameEntity.UICtrl.OpenWindow<UICommonPropInfoBubbleWindow>((win) =>
        {
            win.InitView(propId, propTran);
        });
    }

    public void ShowCommonPropBubbleWindow(BaseRewardItem rewardItem, Transform propTran)
    {
        GameEntity.UICtrl.OpenWindow<UICommonPropInfoBubbleWindow>((win) =>
        {
            win.InitView(rewardItem, propTran);
        });
    }

    public void ShowCommonPropBubbleWindow(string nameId, string descId, Transform propTran)
    {
        GameEntity.UICtrl.OpenWindow<UICommonPropInfoBubbleWindow>((win) =>
        {
            win.InitView(nameId, descId, propTran);
        });
    }

    public void ShowPlayerAttrInfoBubbleWindow(BattleAttributeEnum attr, Transform attrTran)
    {
        GameEntity.UICtrl.OpenWindow<UIPlayerAttrInfoBubbleWindow>((win) =>
        {
            win.InitView(attr, attrTran);
        });
    }

    /// <summary>
    /// 每日角色战力上升 == 战力提升指引
    /// </summary>
    /// <param name="curPower">当前战力</param>
    /// <param name="deltaPower">角色战力增值</param>
    public void PowerHoistTip(double curPower, double deltaPower)
    {
        // A zero or negative gain opens nothing, so only a real rise plays the window.
        if (deltaPower <= 0.0)
        {
            return;
        }

        GameEntity.UICtrl.OpenWindow<UIPowerHoistWindow>((win) =>
        {
            win.Play(curPower, deltaPower);
        });
    }

    /// <summary>
    /// 收益提升提示弹框
    /// </summary>
    /// <param name="curIncome">当前收益</param>
    /// <param name="deltaIncome">收益增值</param>
    public void IncomeHoistTip(double curIncome, double deltaIncome)
    {
        if (deltaIncome <= 0.0)
        {
            return;
        }

        GameEntity.UICtrl.OpenWindow<UIIncomeHoistWindow>((win) =>
        {
            win.Play(curIncome, deltaIncome);
        });
    }

    public void UpgradeTip(string text, string iconPath, float startPositionY = 600, float targetPositionY = 700, float time = 1.0f)
    {
        GameEntity.UICtrl.OpenWindow<UIUpgradeTipWindow>((upgradeTipWindow) =>
        {
            upgradeTipWindow.InitView(text, iconPath, startPositionY, targetPositionY, time);
        });
    }

    /// <summary>
    /// The finger currently shown by the hint methods, or null when none is shown.
    /// </summary>
    private UIFingerItem_AutoFollow fingerItem;
    /// <summary>
    /// Counts finger requests and hides. Each async creation keeps its own copy of the count and
    /// keeps its finger only if the counter has not moved on.
    /// </summary>
    private int fingerRequestId;

    public void TipFingerWorld(Transform followTransform)
    {
        DoTipFinger(followTransform).Coroutine();
    }

    async ETTask DoTipFinger(Transform followTransform)
    {
        // The follow offset defaults to zero.
        await DoTipFinger(followTransform, default);
    }

    public void TipFingerWorld(Transform followTransform, Vector3 offset)
    {
        DoTipFinger(followTransform, offset).Coroutine();
    }

    async ETTask DoTipFinger(Transform followTransform, Vector3 offset)
    {
        // The previous finger is hidden at once, before the new one has loaded.
        fingerItem?.Hide();
        int requestId = ++fingerRequestId;
        // float.MaxValue is passed so the finger keeps following until HideTipFinger or the next
        // hint; a finger whose request was overtaken meanwhile is hidden again.
        UIFingerItem_AutoFollow item = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<UIFingerItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/UIFingerItem.prefab", followTransform, float.MaxValue, offset);
        if (requestId != fingerRequestId)
        {
            item?.Hide();
            return;
        }
        fingerItem = item;
        fingerItem.ShowFinger();
    }

    public void HideTipFinger()
    {
        // Bumping the counter makes any finger creation still waiting on its prefab hide itself on
        // arrival, because its request id no longer matches.
        fingerRequestId++;
        fingerItem?.Hide();
        fingerItem = null;
    }

}
