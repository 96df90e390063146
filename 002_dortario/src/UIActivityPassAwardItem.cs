/*
 * Drives one reward cell of the activity pass list. It reads the pass's reward config for a level
 * and the shared pass data: total experience, current level, VIP flag, and which levels' normal
 * and VIP rewards were claimed. From these it derives an ItemState, then paints the background,
 * icon, count, VIP badge, claim button, mask, progress segment and level marker. InitView loads
 * the config and builds the reward item, and it must run before any update method, since all of
 * them read rewardCfg and rewardItem. Clicks claim a reward, show reward details, or open the VIP
 * purchase window.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIActivityPassAwardItem : UIElement
{
    /// <summary>
    /// Outline colors for the level number: SetLevelNode picks green once the level is reached or
    /// claimed, and gray before that.
    /// </summary>
    private readonly Color lvOutlineGray = ColorUtils.HexToColor("80738A",1f);
    private readonly Color lvOutlineGreen = ColorUtils.HexToColor("65D74A",1f);
    
    /// <summary>
    /// Claim stage of this cell, set only by UpdateState. UpdateAwardBgMaskAndCornerIcon maps each
    /// value to the visibility of the claim button, mask and corner icon.
    /// </summary>
    enum ItemState
    {
        NotUnlock = 0,
        NotGetNormalRewardAndNotVIP = 1,
        NotGetNormalRewaedAndVIP = 2,
        NotGetVIPRewardAndNotVIP = 3,
        NotGetGetVIPRewardAndVIP = 4,
        GetVIPReward = 5,
    }

    [UIViewBinding] private uiUIActivityPassAwardItem ui;
    private Data_ActivityPass_Reward rewardCfg;
    private BaseRewardItem rewardItem;
    private ItemState state;
    public int Level;

    /// <summary>
    /// These three read the shared pass data on every access, so each update sees the latest level,
    /// VIP flag and experience without caching them here.
    /// </summary>
    private int curLevel => GameEntity.DataCtrl.ActivityPass.CurrentLevel;
    private bool isVIP => GameEntity.DataCtrl.ActivityPass.IsVip;
    private int curAllExp => GameEntity.DataCtrl.ActivityPass.AllExp;

    protected override async ETTask OnAwake()
    {
        // VipIcon and NumberButton share one handler, which opens the VIP purchase window only for
        // players who are not VIP.
        ui.ReceiveButton.AddListener(OnClickGetReward);
        ui.AwardBackground.AddListener(OnClickAward);
        ui.VipIcon.AddListener(OnClickShowBuyVip);
        ui.NumberButton.AddListener(OnClickShowBuyVip);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int passID, int level)
    {
        Level = level;
        rewardCfg = ActivityPassCfgHelper.GetActivityRewardByPassIdAndLv(passID, Level);
        // Without a config the cell stays blank and no reward item is built, so none of the update
        // methods are called.
        if (rewardCfg == null) return;

        // The reward item is built once per InitView, and UpdateAwardIconAndCount scales its count
        // for display.
        rewardItem = BaseRewardItem.CreateByRewardId(rewardCfg.RewardID, rewardCfg.RewardNum);

        UpdateActivityPassItem();

    }

    public void UpdateActivityPassItem()
    {
        // State is computed first because UpdateAwardBgMaskAndCornerIcon reads it to choose the
        // button and mask.
        UpdateState();
        UpdateAwardBackground();
        UpdateAwardIconAndCount();
        UpdateAwardBgMaskAndCornerIcon();

        SetProgressBarState();
        SetLevelNode();
    }   


    public void PlayLevelIconAnim()
    {
        // Four yoyo loops of 0.2 s scale the marker to 1.2 and back twice, 0.8 s in all. Because
        // the loop count is even, it ends at its starting scale.
        ui.Level.transform.DOScale(1.2f, 0.2f).SetLoops(4, LoopType.Yoyo);
    }

    #region ActivityPass

    private void UpdateState()
    {
        var exp = GameEntity.DataCtrl.ActivityPass.AllExp;

        // Experience below this level's threshold locks the cell whatever the claim flags say.
        // Otherwise the normal claim is checked first, so the VIP claim flag only matters once the
        // normal reward is taken. For example, normal claimed, VIP player and VIP not claimed
        // gives NotGetGetVIPRewardAndVIP, which shows the claim button.
        if (exp < rewardCfg.LevelNeed)
            state = ItemState.NotUnlock;
        else
        {
            var passLevel = rewardCfg.PassLevel;
            var hasNormalGetReward = GameEntity.DataCtrl.ActivityPass.IsNormalGetReward(passLevel);
            var hasVipGetReward = GameEntity.DataCtrl.ActivityPass.IsVipGetReward(passLevel);
            if (!hasNormalGetReward)
                state = isVIP ? ItemState.NotGetNormalRewaedAndVIP : ItemState.NotGetNormalRewardAndNotVIP;
            else
            {
                if (!isVIP)
                    state = ItemState.NotGetVIPRewardAndNotVIP;
                else
                    state = hasVipGetReward ? ItemState.GetVIPReward : ItemState.NotGetGetVIPRewardAndVIP;
            }
        }
    }
        
    private void UpdateAwardBackground()
    {
        // Special rewards use a different panel sprite from ordinary ones.
        if(rewardCfg.IsSpecialReward)
            ui.AwardBackground.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Img_ActivePass_Panel2.png");
        else
            ui.AwardBackground.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Img_ActivePass_Panel1.png");
    }
        
    //更新物品 Icon 和 Count
    private void UpdateAwardIconAndCount()
    {
        // The badge text shows the VIP multiplier, so a rate of 3 reads "3x".
        ui.Number.SetText(string.Format("{0}x",ActivityPassActCfgHelper.Const.VIPAwardCountRate));
        
        ui.AwardIcon.SetSpritePath(rewardItem.IconPath);

        // Display multiplier: with the normal reward claimed, it is the full rate if the VIP
        // reward is also claimed and the rate minus one if not. With the normal reward unclaimed,
        // VIP players see the full rate and others see 1. With a rate of 3 these four cases give
        // 3, 2, 3 and 1.
        var currentMultiply = 1;
        if (GameEntity.DataCtrl.ActivityPass.IsNormalGetReward(rewardCfg.PassLevel))
        {
            if (GameEntity.DataCtrl.ActivityPass.IsVipGetReward(rewardCfg.PassLevel))
                currentMultiply = ActivityPassCfgHelper.Const.VIPAwardCountRate;
            else
                currentMultiply = ActivityPassCfgHelper.Const.VIPAwardCountRate - 1;
        }
        else if (isVIP)
            currentMultiply = ActivityPassCfgHelper.Const.VIPAwardCountRate;

        rewardItem.MultiplyCount(currentMultiply);

        // Timed currency props also show their remaining time. The count is set in both branches;
        // only its format differs.
        if (rewardItem is GamePropsRewardItem prop && prop.PropDetail is CurrencyTime_TimeTextPropDetail timeText)
        {
            ui.txtTimeCount.SetActive(true);
            ui.txtTimeCount.SetText(timeText.GetTimeText());    //设置剩余时间
            ui.AwardCount.SetCurrencyCountText(rewardItem.AwardPropCount); //不管有没有时效道具 数量都要设置
        }
        else
        {
            ui.txtTimeCount.SetActive(false);
            ui.AwardCount.SetCurrencyCountText(rewardItem.AwardPropCount,"X{0}");
        }
    }

    private void UpdateAwardBgMaskAndCornerIcon()
    {
        // The badge tint and mask are reset first because only the GetVIPReward case greys the
        // badge and shows the mask. Without the reset, a refreshed cell would keep them from an
        // earlier state.
        ui.VipIcon.image.color = Color.white;
        UpdateVIPIconAndBorder();

        ui.itemMask.SetActive(false);
        if (state == ItemState.NotUnlock)
            ui.CornerIcon.SetActive(true);
        else
            ui.CornerIcon.SetActive(false);

        switch (state)
        {
            case ItemState.NotUnlock:
                ui.ReceiveButton.SetActive(false);
                break;
            case ItemState.NotGetNormalRewardAndNotVIP:
                ui.ReceiveButton.SetActive(true);
                break;
            case ItemState.NotGetNormalRewaedAndVIP:
                ui.ReceiveButton.SetActive(true);
                break;
            case ItemState.NotGetVIPRewardAndNotVIP:
                ui.ReceiveButton.SetActive(false);
                break;
            case ItemState.NotGetGetVIPRewardAndVIP:
                ui.ReceiveButton.SetActive(true);
                break;
            case ItemState.GetVIPReward:
                ui.ReceiveButton.SetActive(false);
                ui.itemMask.SetActive(true);
                // This runs after UpdateVIPIconAndBorder, so its grey colors replace the VIP
                // colors set there.
                UpdateVIPIconAndNumberColor();

                break;
        }
    }

    //玩家已领取VIP奖励
    private void UpdateVIPIconAndNumberColor()
    {
        // Greys the number gradient, the number outline and the badge image to mark the VIP reward
        // as claimed.
        var outline = ui.Number.GetComponent<Text2DOutline>();
        SetNumberColorByVIP(outline,"ADAD91","B09500");

        outline.OutlineColor = ColorUtils.HexToColor("6E2E00");
        
        ui.VipIcon.GetComponent<Image>().color = ColorUtils.HexToColor("A6A6A6");
    }

    private void UpdateVIPIconAndBorder()
    {
        ui.Border.SetActive(true);
        ui.VipIcon.SetActive(true);
        var outline = ui.Number.GetComponent<Text2DOutline>();
        // VIP players get the bright number gradient, the VIP border and a passport badge chosen
        // by whether they are in the activity scene. Other players get grey colors and a fixed
        // badge.
        if (isVIP)
        {
            SetNumberColorByVIP(outline, "FFFFD6","FFD800");
            outline.OutlineColor = ColorUtils.HexToColor("9D4200");
            ui.Border.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Img_ActivePass_Panel3.png");
            if(!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
                ui.VipIcon.GetComponent<Image>().SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Passport01.png");
            else
                ui.VipIcon.GetComponent<Image>().SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Passport02.png");
        }
        else
        {
            SetNumberColorByVIP(outline,"D9D9D9","D9D9D9");
            outline.OutlineColor = ColorUtils.HexToColor("4C4C4B");
            ui.Border.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Img_ActivePass_Panel4.png");
            ui.VipIcon.GetComponent<Image>().SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Passport03.png");
        }
    }

    private void SetNumberColorByVIP(Text2DOutline outline,string colorStr1,string colorStr2)
    {
        // GradientColorKey is a struct and Gradient.colorKeys returns a copy, so the keys are
        // edited locally and a new array is assigned back. Each key keeps its original time. The
        // gradient needs at least two keys, or the index access throws.
        var colorKeys = new GradientColorKey[2];
        var colorKey1 = outline.TextGradient.colorKeys[0];
        colorKey1.color = ColorUtils.HexToColor(colorStr1);
        colorKeys[0] = colorKey1;
        var colorKey2 = outline.TextGradient.colorKeys[1];
        colorKey2.color = ColorUtils.HexToColor(colorStr2);
        colorKeys[1] = colorKey2;
        
        outline.TextGradient.colorKeys = colorKeys;
    }

    public void SetProgressBarState()
    {
        // Levels below the current one show a full bar and levels above it an empty one; only the
        // current level's bar is partial.
        if (rewardCfg.PassLevel < curLevel)
            ui.ProgressBar.SetValue(1);
        else if (rewardCfg.PassLevel == curLevel)
        {
            var lastNeedLevel = 0;
            if (rewardCfg.PassLevel > 1)
                lastNeedLevel = ActivityPassCfgHelper.GetActivityRewardByPassIdAndLv(rewardCfg.ActivityPassID, rewardCfg.PassLevel - 1).LevelNeed;

            // This is the fraction of experience gained between the previous level's threshold and
            // this one's. For example, thresholds 100 and 200 with 150 experience give 0.5.
            var value = (float) (curAllExp - lastNeedLevel) / (rewardCfg.LevelNeed - lastNeedLevel);
            // Level 1 uses 0 as the previous threshold, and its bar is squeezed into the range 0.3
            // to 1. With a threshold of 200 and 100 experience, 0.5 becomes 0.65.
            if (rewardCfg.PassLevel == 1)
                value = value * 0.7f + 0.3f;
            ui.ProgressBar.SetValue(value);
        }
        else
            ui.ProgressBar.SetValue(0);
    }

    public void SetLevelNode()
    {
        // A level counts as reached if its normal reward was claimed, if the player is past it, or
        // if the player is at it with enough experience.
        var isUnlock = GameEntity.DataCtrl.ActivityPass.IsNormalGetReward(rewardCfg.PassLevel) ||
                       curLevel > rewardCfg.PassLevel ||
                       (curLevel == rewardCfg.PassLevel && curAllExp >= rewardCfg.LevelNeed);
        var iconPath = isUnlock
            ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint1.png"
            : "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint2.png";
        ui.Level.SetSpritePath(iconPath);
        ui.LevelText_MyText.GetComponent<Text2DOutline>().OutlineColor = isUnlock ? lvOutlineGreen : lvOutlineGray;
        ui.LevelText_MyText.SetText(rewardCfg.PassLevel.ToString());
    }

    #endregion
    
    

    #region 按钮事件

    private void OnClickGetReward()
    {
        // The award icon's world position is passed to the claim call. Afterwards only the state
        // and the button, mask and corner visuals are refreshed.
        GameEntity.ActivityPass.GetPassRewardByLevel(rewardCfg.PassLevel, ui.AwardIcon.transform.position);
        UpdateState();
        UpdateAwardBgMaskAndCornerIcon();
    }

    private void OnClickAward()
    {
        // A blueprint chest among the special rewards opens the boss box detail window. Every
        // other reward gets a fresh item built from the config's unscaled count, and its OnClick
        // receives the background transform.
        if (rewardCfg.IsSpecialReward)
        {
            if (GamePropCfgHelper.GetPropType(rewardCfg.RewardID) == GamePropsTypeEnum.BlueprintChest)
                GameEntity.UICtrl.OpenWindow<UIBossBoxDetailWindow>(win => win.InitView(rewardCfg.RewardID));
            else
                BaseRewardItem.CreateByRewardId(rewardCfg.RewardID, rewardCfg.RewardNum).OnClick(ui.AwardBackground.transform);
        }
        else
            BaseRewardItem.CreateByRewardId(rewardCfg.RewardID, rewardCfg.RewardNum).OnClick(ui.AwardBackground.transform);
    }

    private void OnClickShowBuyVip()
    {
        if(isVIP) return;
        GameEntity.UICtrl.OpenWindow<UIActivityPassVIPWindow>();
    }

    #endregion
    
}
