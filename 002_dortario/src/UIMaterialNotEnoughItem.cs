/*
 * Offers three ways to get a missing prop. The first is an ad for the base amount; the other two
 * spend diamonds for multiplied amounts. InitView loads the ad-buy config for the prop, fills two
 * parallel lists where index 0 is the ad option and indices 1 and 2 are the diamond options, draws
 * the options, and starts a timer only while the ad is cooling down. The timer key contains the
 * config ID. CloseTimer is public so the owner can remove the timer. Each completed purchase
 * closes UIGearNotEnoughNewWindow.
 */
using ET;
using Dortario.Framework;
using System.Collections.Generic;
using UnityEngine;

public class UIMaterialNotEnoughItem : UIElement
{
    [UIViewBinding]
    uiUIMaterialNotEnoughItem ui;
    private Data_Ads_Buy cfg;
    private PropsIdEnum awardPropID;
    private List<double> propCountList = new List<double>();
    private List<double> diamondCostList = new List<double>();

    /// <summary>
    /// The config ID fills the placeholder, giving one timer key per ad-buy config.
    /// </summary>
    private const string TK_UIMaterialNotEnoughItem = "TK_UIMaterialNotEnoughItem_{0}";

    protected  override async ETTask OnAwake()
    {
        this.ui.OptionOneButton.AddListener(OnClickADBuy);
        this.ui.OptionTwoButton.AddListener(() => OnClickBuy(1));
        this.ui.OptionThreeButton.AddListener(() => OnClickBuy(2));
    }

    protected  override void OnDestroy()
    {
    }

    public void InitView(int propId)
    {
        // Without a config the method returns before filling the lists, drawing or starting a
        // timer.
        this.cfg = AdsCfgHelper.GetAdsBuyCfg((PropsIdEnum)propId);
        if (this.cfg == null)
        {
            return;
        }

        SetData();
        UpdateUI();
        CheckTimer();
    }

    private void SetData()
    {
        BasePropDetail baseProp = BasePropDetail.Create(this.cfg.ID, this.cfg.Count);
        this.awardPropID = (PropsIdEnum)baseProp.AwardPropID;

        double propCount = baseProp.AwardPropCount;

        // 构建列表以供遍历
        this.propCountList.Clear();
        this.propCountList.Add(propCount);
        // Diamond options multiply the base amount, e.g. a base of 100 with multipliers 2 and 5
        // gives 200 and 500.
        this.propCountList.Add(propCount * this.cfg.OtherPurchaseItemsIncomeMultiplier[0]);
        this.propCountList.Add(propCount * this.cfg.OtherPurchaseItemsIncomeMultiplier[1]);

        this.diamondCostList.Clear();
        // The ad option costs no diamonds; this 0 keeps indices aligned with propCountList.
        this.diamondCostList.Add(0);
        this.diamondCostList.Add(this.cfg.OtherPurchaseItemsCostDiamond[0]);
        this.diamondCostList.Add(this.cfg.OtherPurchaseItemsCostDiamond[1]);
    }

    private void UpdateUI()
    {
        ImageExtention.SetSpritePath(this.ui.ContentImage, this.cfg.MainIconPath);
        ImageExtention.SetSpritePath(this.ui.OptionOneImage, this.cfg.SmallIconPaths[0]);
        ImageExtention.SetSpritePath(this.ui.OptionTwoImage, this.cfg.SmallIconPaths[1]);
        ImageExtention.SetSpritePath(this.ui.OptionThreeImage, this.cfg.SmallIconPaths[2]);

        TextExtension.SetCurrencyCountText(this.ui.OptionOneText, this.propCountList[0], "");
        TextExtension.SetCurrencyCountText(this.ui.OptionTwoText, this.propCountList[1], "");
        TextExtension.SetCurrencyCountText(this.ui.OptionThreeText, this.propCountList[2], "");
        this.ui.OptionTwoMarkText_MyText.SetText(string.Format("x{0}", this.cfg.OtherPurchaseItemsIncomeMultiplier[0]));
        this.ui.OptionThreeMarkText_MyText.SetText(string.Format("x{0}", this.cfg.OtherPurchaseItemsIncomeMultiplier[1]));
        TextExtension.SetCurrencyCountText(this.ui.OptionTwoButtonText, this.diamondCostList[1], "");
        TextExtension.SetCurrencyCountText(this.ui.OptionThreeButtonText, this.diamondCostList[2], "");

        // The button is only greyed when diamonds are short and keeps its listener; OnClickBuy
        // relies on CostProps to refuse the purchase.
        if(!GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, this.diamondCostList[1]))
        {
            UIHelper.SetBtnAndText2DOutlineGray(this.ui.OptionTwoButton, new[] { this.ui.OptionTwoButtonText.GetComponent<Text2DOutline>() });
        }
        else
        {
            UIHelper.ResetBtnAndText2DOutline(this.ui.OptionTwoButton, new[] { this.ui.OptionTwoButtonText.GetComponent<Text2DOutline>() });
        }

        if(!GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, this.diamondCostList[2]))
        {
            UIHelper.SetBtnAndText2DOutlineGray(this.ui.OptionThreeButton, new[] { this.ui.OptionThreeButtonText.GetComponent<Text2DOutline>() });
        }
        else
        {
            UIHelper.ResetBtnAndText2DOutline(this.ui.OptionThreeButton, new[] { this.ui.OptionThreeButtonText.GetComponent<Text2DOutline>() });
        }

        this.ui.OptionOneButton.SetVideoType(this.cfg.VideoType);

        UpdateVideoButton();
    }

    private void UpdateVideoButton()
    {
        // Any positive number of seconds left means cooldown: the ad button is swapped for the CD
        // button, which shows the formatted time remaining.
        double cdSeconds = AdsCfgHelper.GetAdsBuyLeftSeconds(this.cfg.ID);
        bool isCD = cdSeconds > 0;

        if (isCD == false)
        {
            this.ui.OptionOneButton.SetActive(true);
            this.ui.OptionOneCDButton.SetActive(false);
            return;
        }

        this.ui.OptionOneButton.SetActive(false);
        this.ui.OptionOneCDButton.SetActive(true);
        this.ui.txtCDLeftTime.SetText(TimeFormatUtils.ToString(cdSeconds));
    }

    private void CheckTimer()
    {
        // not in cd, skip
        if (AdsCfgHelper.GetAdsBuyLeftSeconds(this.cfg.ID) <= 0)
        {
            return;
        }

        string timerKey = string.Format(TK_UIMaterialNotEnoughItem, this.cfg.ID);
        // If the key already exists, no second timer is added, so calling InitView again keeps a
        // single timer.
        if (GameEntity.TimerCtrl.ExistTimer(timerKey) == false)
        {
            GameEntity.TimerCtrl.AddTimer(timerKey, 1.0f, -1, this.TimerTick);
        }
    }

    private void TimerTick()
    {
        // Once the cooldown ends, the timer is removed, but UpdateVideoButton still runs this tick
        // so the ad button comes back.
        if (AdsCfgHelper.GetAdsBuyLeftSeconds(this.cfg.ID) <= 0)
        {
            // close timer
            CloseTimer();
        }

        UpdateVideoButton();
    }

    public void CloseTimer()
    {
        string timerKey = string.Format(TK_UIMaterialNotEnoughItem, this.cfg.ID);
        GameEntity.TimerCtrl.RemoveTimerByKey(timerKey);
    }

    private void OnClickADBuy()
    {
        // The ad option grants propCountList[0] through the fly animation and records the current
        // time against the prop ID.
        GameEntity.FlyAnim.PlayPropFly(this.awardPropID, Vector3.zero, this.propCountList[0]);

        GameEntity.DataCtrl.ADReward.SetLastWatchADTime((int)this.awardPropID, GameEntity.DateTime.Now);

        GameEntity.UICtrl.CloseWindow<UIGearNotEnoughNewWindow>();
    }

    private void OnClickBuy(int index)
    {
        // If CostProps fails, nothing is granted and the window stays open.
        if(GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, this.diamondCostList[index]) == false)
        {
            return;
        }

        GameEntity.FlyAnim.PlayPropFly(this.awardPropID, Vector3.zero, this.propCountList[index]);

        GameEntity.UICtrl.CloseWindow<UIGearNotEnoughNewWindow>();
    }
}
