/*
 * Hosts the tactical chest lottery window. Awake binds the child elements in order, gives the
 * button element the chest-opening animation as its draw hook, and records the chest level. On
 * Tactical_Draw_End it opens the reward window with the drawn items, and when that window calls
 * back, a changed chest level plays the level-up animation and then opens the probability window;
 * otherwise it just refreshes. A timer ticking each second, kept only while the guarantee time
 * limit runs, updates the guarantee countdown.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.UITacticalBoxLotteryWindow)]
public class UITacticalBoxLotteryWindow : UIWindow
{
    [UIViewBinding]
    private uiUITacticalBoxLotteryWindow ui;
    
    /// <summary>
    /// Child elements are created here and bound to their view nodes in OnAwake.
    /// </summary>
    private UITacticalBoxPropsItem uiUITacticalBoxPropsItem = new UITacticalBoxPropsItem();
    private UITacticaBoxlLevelItem uiUITacticaBoxlLevelItem = new UITacticaBoxlLevelItem();
    private UITacticalBoxBtnItem uiUITacticalBoxBtnItem = new UITacticalBoxBtnItem();
    private UICommonFastBuyBannerItem uiCommonFastBuyBannerItem = new UICommonFastBuyBannerItem();
    private UITacticalBoxUpLevelItem uiUITacticalBoxUpLevelItem = new UITacticalBoxUpLevelItem();

    private const string TacticalBoxCountDownTimer = "TacticalBoxGuaranteeCountDownTimer";
    
    protected override async ETTask OnAwake()
    {
        await uiUITacticalBoxPropsItem.Awake(ui.uiUITacticalBoxPropsItem);
        await uiUITacticaBoxlLevelItem.Awake(ui.uiUITacticaBoxlLevelItem);
        await uiUITacticalBoxBtnItem.Awake(ui.uiUITacticalBoxBtnItem);
        await uiUITacticalBoxUpLevelItem.Awake(ui.uiUITacticalBoxUpLevelItem);
        // The banner is looked up by path; if the node is missing, null is passed to Awake.
        await uiCommonFastBuyBannerItem.Awake(this.transform.Find("#Bg/#UICommonFastBuyBannerItem#")?.gameObject);
        // Each draw awaits PlayOpenChestAnim before its request is sent.
        uiUITacticalBoxBtnItem.SetOnDraw(PlayOpenChestAnim);
        ui.CloseBtn.onClick.AddListener(OnCloseBtnClick);
        uiCommonFastBuyBannerItem.InitView(StoreProductEnum.ws_purchase_currency_3);
        // Baseline chest level, compared after each draw to detect an upgrade.
        currChestLevel = GameEntity.DataCtrl.Tactical.GetChestLv();
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        uiUITacticalBoxPropsItem.Destroy();
        uiUITacticaBoxlLevelItem.Destroy();
        uiUITacticalBoxBtnItem.Destroy();

        var timerCtrl = GameEntity.TimerCtrl;
        // The guarantee timer exists only while the limit runs, so it is checked before removal.
        if (timerCtrl.ExistTimer(TacticalBoxCountDownTimer))
        {
            timerCtrl.RemoveTimerByKey(TacticalBoxCountDownTimer);
        }
        
        uiUITacticalBoxUpLevelItem.Destroy();
    }

    private void OnCloseBtnClick()
    {
        ToCloseWindow();
    }

    private const string AnimName = "start";
    async ETTask PlayOpenChestAnim()
    {
        var isFinish = false;
        // The completion callback stops the spine and sets the flag that WaitUntil polls, so the
        // caller resumes only after the animation ends.
        ui.spineChest.Play(AnimName, 0, false).OnComplete((_) =>
        {                
            isFinish = true;
            ui.spineChest.Stop();
        });
        await new UnityEngine.WaitUntil(() => isFinish);
    }

    private void RefreshUI()
    {
        RefreshDesc();
        // Writes the countdown text once now; CheckCountDownTimer decides whether it keeps
        // updating.
        OnUpdateCountTime();
        CheckCountDownTimer();
        uiUITacticaBoxlLevelItem.RefreshLevelInfo();
        uiUITacticalBoxUpLevelItem.RefreshLevelInfo();
    }

    /// <summary>
    /// 刷新说明文本.
    /// </summary>
    private void RefreshDesc()
    {
        var tacDataService = GameEntity.DataCtrl.Tactical;
        // Draws left until the next guarantee: with 50 needed and 120 counted, 50 - 120 % 50 = 30.
        // An exact multiple gives the full 50, not 0.
        var remainDrawCountForGuarantee = TacticalCfgHelper.Const.GuaranteeNeedDrawCount - tacDataService.GetGuaranteeDrawCount() % TacticalCfgHelper.Const.GuaranteeNeedDrawCount;
        ui.Desc.SetTextID("UITacticalBoxLotteryWindow_2", remainDrawCountForGuarantee, EquipQualityCfgHelper.GetQualityName(TacticalCfgHelper.Const.GuaranteeQuality));
    }

    /// <summary>
    /// 判断是否需要开启倒计时.
    /// 在保底倒计时中将会每秒触发OnUpdateCountTime进行倒计时刷新.
    /// </summary>
    private void CheckCountDownTimer()
    {
        var tacDataService = GameEntity.DataCtrl.Tactical;
        var timerCtrl = GameEntity.TimerCtrl;
        // The limit ends GuaranteeLimitMinutes after the stored start time.
        var gteLimitEndTime = tacDataService.GetGuaranteeLimitStartTime().AddMinutes(TacticalCfgHelper.Const.GuaranteeLimitMinutes);
        if (GameEntity.DateTime.Now < gteLimitEndTime)
        {
            // The timer is added only once, because RefreshUI runs again after every draw.
            if (!timerCtrl.ExistTimer(TacticalBoxCountDownTimer))
            {
                timerCtrl.AddTimer(TacticalBoxCountDownTimer, 1, -1, OnUpdateCountTime);
            }
        }
        else
        {
            if (timerCtrl.ExistTimer(TacticalBoxCountDownTimer))
            {
                timerCtrl.RemoveTimerByKey(TacticalBoxCountDownTimer);
            }
        }
    }

    private void OnUpdateCountTime()
    {
        // Uses the same end time as CheckCountDownTimer, recomputed on each tick.
        var remainSeconds = (GameEntity.DataCtrl.Tactical.GetGuaranteeLimitStartTime().AddMinutes(TacticalCfgHelper.Const.GuaranteeLimitMinutes) - GameEntity.DateTime.Now).TotalSeconds;
        var timeStr = GameEntity.LanguageCtrl.GetById("Common_17");
        ui.CountDown.SetText(timeStr + "<color=#FFE25A>" + TimeFormatUtils.ToString(remainSeconds) + "</color>");
    }

    /// <summary>
    /// Chest level seen at awake or at the last upgrade animation.
    /// </summary>
    private int currChestLevel;
    /// <summary>
    /// 宝箱升级演示.
    /// </summary>
    private void ShowChestUpgradeAnim()
    {
        HideLevelAndChest();
        ShowUpLevelNode();
        
        // The level panel and chest stay hidden until the level-up animation's callback refreshes
        // the view and restores them.
        uiUITacticalBoxUpLevelItem.PlayLvUpSpineAnim(() =>
        {
            RefreshUI();
            ShowLevelAndChest();
            HideUpLevelNode();
            GameEntity.UICtrl.OpenWindow<UITacticalBoxProbabilityWindow>();
        });
    }

    private void HideUpLevelNode()
    {
        uiUITacticalBoxUpLevelItem.gameObject.SetActive(false);
    }
    private void ShowUpLevelNode()
    {
        uiUITacticalBoxUpLevelItem.gameObject.SetActive(true);   
    }
    
    private void HideLevelAndChest()
    {
        uiUITacticaBoxlLevelItem.gameObject.SetActive(false);
        ui.spineChest.gameObject.SetActive(false);
    }
    private void ShowLevelAndChest()
    {
        uiUITacticaBoxlLevelItem.gameObject.SetActive(true);
        ui.spineChest.gameObject.SetActive(true);   
    }

    [EventBinding("Tactical_Draw_End")]
    private void OnLotterySucc(BaseEventArgs args)
    {
        var drawResult = GameEntity.Tactical.GetDrawTacticals();
        // With null or empty results, no reward window opens and the level check is skipped.
        if (drawResult != null && drawResult.Length != 0)
        {
            GameEntity.UICtrl.OpenWindow<UIShowTacRewardWindow>((win) =>
            {
                win.InitView(drawResult, () =>
                {
                    var lv = GameEntity.DataCtrl.Tactical.GetChestLv();
                    // Comparing with the stored level chooses between the upgrade animation, which
                    // refreshes in its own callback, and a plain refresh.
                    if (currChestLevel != lv)
                    {
                        currChestLevel = lv;
                        ShowChestUpgradeAnim();
                    }
                    else
                    {
                        RefreshUI();
                    }
                });
            });
        }
    }
        
}
