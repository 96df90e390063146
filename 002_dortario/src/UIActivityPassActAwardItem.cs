/*
 * Draws one level row of an activity pass. Given a pass id and a level, it looks up that level's
 * reward config and sorts the row into an ItemState from the player's total experience, VIP flag
 * and claimed flags. From that state and config it paints the background, reward icon and count,
 * VIP badge colors, claim button, mask, progress bar and level marker. InitView must run before
 * anything else, because every refresh and click handler reads rewardCfg. UpdateActivityPassItem
 * then runs the refresh steps with UpdateState first, because the mask and button step reads the
 * state it stores. Clicks claim the reward, show reward details, or open the VIP purchase window.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ET;
using Text = TMPro.TextMeshProUGUI;

/// <summary>
/// 行通证界面的奖励项
/// </summary>
public class UIActivityPassActAwardItem : UIElement
{
    /// <summary>
    /// View references are filled in through the UIViewBinding attribute, and every drawing method
    /// writes through them.
    /// </summary>
    [UIViewBinding]
    private uiUIActivityPassActAwardItem ui;

    /// <summary>
    /// Config row for this pass and level, found in InitView; every refresh and click handler
    /// dereferences it, so InitView has to have found a row first.
    /// </summary>
    private Data_ActivityPass_Reward rewardCfg;

    /// <summary>
    /// Replaced on each UpdateAwardIconAndCount by a fresh item scaled by the current multiplier,
    /// so it holds the displayed count rather than the configured base count.
    /// </summary>
    private BaseRewardItem rewardItem;

    /// <summary>
    /// Written only by UpdateState and read by UpdateAwardBgMaskAndCornerIcon, so the state must be
    /// recomputed before the mask and button step runs.
    /// </summary>
    private ItemState state;

    #region 数据
    /// <summary>
    /// These three properties read the live activity-pass data on every access, so each refresh
    /// sees the latest values rather than a snapshot.
    /// </summary>
    private int curLevel => GameEntity.DataCtrl.ActivityPassAct.CurrentLevel;

    private bool isVIP => GameEntity.DataCtrl.ActivityPassAct.IsVip;

    private int curAllExp => GameEntity.DataCtrl.ActivityPassAct.AllExp;

    /// <summary>
    /// Set by InitView to the requested level; the refresh methods here read rewardCfg.PassLevel
    /// rather than this field.
    /// </summary>
    public int Level;
    #endregion
    #region 生命周期

    /// <summary>
    /// Hooks up the click handlers; the VIP icon and the multiplier button share one handler, which
    /// does nothing for VIP players.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        this.ui.ReceiveButton.AddListener(OnClickGetReward);
        this.ui.AwardBackground.AddListener(OnClickAward);
        this.ui.VipIcon.AddListener(OnClickShowBuyVip);
        this.ui.NumberButton.AddListener(OnClickShowBuyVip);
    }

    protected override void OnDestroy()
    {

    }

    #endregion

    #region API
    /// <summary>
    /// 初始化单项UI
    /// </summary>
    /// <param name="passID">通证ID</param>
    /// <param name="level">级别</param>
    public void InitView(int passID, int level)
    {
        // Level is stored before the lookup, so it keeps the requested level even when no config
        // row exists; in that case the method returns with no reward item created and nothing
        // drawn.
        Level = level;
        this.rewardCfg = ActivityPassActCfgHelper.GetActivityRewardByPassIdAndLv(passID, Level);
        if (rewardCfg == null) return;
        this.rewardItem = BaseRewardItem.CreateByRewardId(rewardCfg.RewardID, rewardCfg.RewardNum);
        UpdateActivityPassItem();
    }

    /// <summary>
    /// 刷新通证信息
    /// </summary>
    public void UpdateActivityPassItem()
    {
        // UpdateState must come first, because UpdateAwardBgMaskAndCornerIcon picks the button,
        // mask and colors from the state it sets.
        UpdateState();
        UpdateAwardBackground();
        UpdateAwardIconAndCount();
        UpdateAwardBgMaskAndCornerIcon();
        SetProgressBarState();
        SetLevelNode();
    }

    /// <summary>
    /// 播放等级图标动画
    /// </summary>
    public void PlayLevelIconAnim()
    {
        // Yoyo with four loops scales up to 1.2 and back down twice, 0.2 seconds each way: 0.8
        // seconds in total, ending at the starting scale.
        this.ui.Level.transform.DOScale(1.2f, 0.2f).SetLoops(4, LoopType.Yoyo);
    }

    #endregion
    #region 刷新显示
    /// <summary>
    /// 更新当前的状态
    /// </summary>
    private void UpdateState()
    {
        // Locking is decided by total experience against this level's LevelNeed, not by
        // CurrentLevel; for example, AllExp 250 and LevelNeed 300 gives NotUnlock before any
        // claimed flag is checked.
        if (GameEntity.DataCtrl.ActivityPassAct.AllExp < rewardCfg.LevelNeed)
        {
            state = ItemState.NotUnlock;
            return;
        }

        int passLevel = rewardCfg.PassLevel;
        bool isNormalGet = GameEntity.DataCtrl.ActivityPassAct.IsNormalGetReward(passLevel);
        bool isVipGet = GameEntity.DataCtrl.ActivityPassAct.IsVipGetReward(passLevel);

        // Once the row is unlocked: normal reward unclaimed gives one of the two NotGetNormal
        // states, by VIP flag. Normal claimed with a non-VIP player gives
        // NotGetVIPRewardAndNotVIP, whatever the VIP claimed flag says. Normal claimed with a VIP
        // player gives GetVIPReward or NotGetGetVIPRewardAndVIP, by the VIP claimed flag.
        if (isNormalGet)
        {
            if (isVIP)
                state = isVipGet ? ItemState.GetVIPReward : ItemState.NotGetGetVIPRewardAndVIP;
            else
                state = ItemState.NotGetVIPRewardAndNotVIP;
        }

        else
            state = isVIP ? ItemState.NotGetNormalRewaedAndVIP : ItemState.NotGetNormalRewardAndNotVIP;
    }
    /// <summary>
    /// 更新背景信息
    /// </summary>
    private void UpdateAwardBackground()
    {
        // Special rewards get the Panel2 sprite and all others get Panel1; the same flag also
        // routes clicks in OnClickAward.
        if (rewardCfg.IsSpecialReward)
        {
            ui.AwardBackground.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Img_ActivePass_Panel2.png");
        }
        else
        {
            ui.AwardBackground.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Img_ActivePass_Panel1.png");
        }
    }


    /// <summary>
    /// 刷新奖励内容和奖励数量
    /// </summary>
    private void UpdateAwardIconAndCount()
    {
        // The multiplier label always shows the configured VIP rate, regardless of the player's
        // VIP state or what has been claimed.
        ui.Number.SetText($"{ActivityPassActCfgHelper.Const.ActivityVIPAwardCountRate}x");

        ui.AwardIcon.SetSpritePath(rewardItem.IconPath);

        // Multiplier by case, with a rate of 3: nothing claimed and not VIP gives 1; nothing
        // claimed and VIP gives 3; normal and VIP both claimed gives 3; normal claimed but VIP not
        // claimed gives 3 - 1 = 2.
        int curGetCount = 1;
        if (GameEntity.DataCtrl.ActivityPassAct.IsNormalGetReward(rewardCfg.PassLevel))
        {
            if (GameEntity.DataCtrl.ActivityPassAct.IsVipGetReward(rewardCfg.PassLevel))
                curGetCount = ActivityPassActCfgHelper.Const.ActivityVIPAwardCountRate;
            else
                curGetCount = ActivityPassActCfgHelper.Const.ActivityVIPAwardCountRate - 1;
        }
        else if (isVIP)
            curGetCount = ActivityPassActCfgHelper.Const.ActivityVIPAwardCountRate;

        // MultiplyCount changes rewardItem, so a fresh item is created from the config on each
        // refresh before it is multiplied.
        rewardItem = BaseRewardItem.CreateByRewardId(rewardCfg.RewardID, rewardCfg.RewardNum);
        rewardItem.MultiplyCount(curGetCount);

        // Time-currency props show their time text in the separate label, and the count label has
        // no prefix; all other items hide that label and show the count with the X{0} format.
        if (rewardItem is GamePropsRewardItem gamePropsRewardItem && gamePropsRewardItem.PropDetail is CurrencyTime_TimeTextPropDetail curTimeTextPropDetail)
        {
            ui.txtTimeCount.gameObject.SetActive(true);
            ui.txtTimeCount.SetText(curTimeTextPropDetail.GetTimeText());
            ui.AwardCount.SetCurrencyCountText(rewardItem.AwardPropCount, "");
        }
        else
        {
            ui.txtTimeCount.gameObject.SetActive(false);
            ui.AwardCount.SetCurrencyCountText(rewardItem.AwardPropCount, "X{0}");
        }
    }


    /// <summary>
    /// 刷新遮罩和右角图标
    /// </summary>
    private void UpdateAwardBgMaskAndCornerIcon()
    {
        // The white icon color and the hidden mask are reset first, because an item drawn earlier
        // as GetVIPReward would otherwise keep the dimmed icon and the mask.
        ui.VipIcon.image.color = Color.white;
        UpdateVIPIconAndBorder();
        ui.itemMask.gameObject.SetActive(false);
        if (state == ItemState.NotUnlock)
        {
            ui.CornerIcon.gameObject.SetActive(true);
        }
        else
        {
            ui.CornerIcon.gameObject.SetActive(false);
        }

        // The claim button shows only for the three states with something claimable: normal reward
        // unclaimed (VIP or not), and VIP reward unclaimed for a VIP player.
        switch (state)
        {
            case ItemState.NotUnlock:
                ui.ReceiveButton.gameObject.SetActive(false);
                break;
            case ItemState.NotGetNormalRewardAndNotVIP:
                ui.ReceiveButton.gameObject.SetActive(true);
                break;
            case ItemState.NotGetNormalRewaedAndVIP:
                ui.ReceiveButton.gameObject.SetActive(true);
                break;
            case ItemState.NotGetVIPRewardAndNotVIP:
                ui.ReceiveButton.gameObject.SetActive(false);
                break;
            case ItemState.NotGetGetVIPRewardAndVIP:
                ui.ReceiveButton.gameObject.SetActive(true);
                break;
            case ItemState.GetVIPReward:
                ui.ReceiveButton.gameObject.SetActive(false);
                ui.itemMask.gameObject.SetActive(true);
                // Runs after UpdateVIPIconAndBorder above, so its dimmed colors override the VIP
                // colors set there.
                UpdateVIPIconAndNumberColor();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 领取VIP之后的描边颜色有点区别
    /// </summary>
    private void UpdateVIPIconAndNumberColor()
    {
        // Needs a Text2DOutline on the Number label; the gradient, outline and icon colors set
        // here replace the ones UpdateVIPIconAndBorder has just applied.
        Text2DOutline outline = ui.Number.GetComponent<Text2DOutline>();
        SetNumberColorByVIP(outline, "ADAD91", "B09500");
        outline.OutlineColor = ColorUtils.HexToColor("6E2E00");
        ui.VipIcon.GetComponent<Image>().color = ColorUtils.HexToColor("A6A6A6");
    }


    /// <summary>
    /// 刷新VIPIcon和外边的描边
    /// VIP和非VIP的图片有区别
    /// </summary>
    private void UpdateVIPIconAndBorder()
    {
        Text2DOutline outline = ui.Number.GetComponent<Text2DOutline>();
        ui.Border.gameObject.SetActive(true);
        ui.VipIcon.gameObject.SetActive(true);
        // VIP players get one text gradient, outline color and the Panel3 border, with the badge
        // sprite chosen by whether the player is in the activity scene. Non-VIP players get a
        // single-color gradient, the Panel4 border and one fixed badge sprite.
        if (isVIP)
        {
            SetNumberColorByVIP(outline, "FFFFD6", "FFD800");
            outline.OutlineColor = ColorUtils.HexToColor("9D4200");
            ui.Border.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Img_ActivePass_Panel3.png");
            if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
                ui.VipIcon.GetComponent<Image>().SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Passport01.png");
            else
                ui.VipIcon.GetComponent<Image>().SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Passport02.png");
        }
        else
        {
            SetNumberColorByVIP(outline, "D9D9D9", "D9D9D9");
            outline.OutlineColor = ColorUtils.HexToColor("4C4C4B");
            ui.Border.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Img_ActivePass_Panel4.png");
            ui.VipIcon.GetComponent<Image>().SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Passport03.png");
        }
    }

    /// <summary>
    /// Only the first two gradient keys are read, so the gradient must have at least two. Their
    /// time values are kept and only their colors are replaced. Because Unity's Gradient.colorKeys
    /// getter returns a copy, a new array is built and assigned back instead of editing keys in
    /// place.
    /// </summary>
    private void SetNumberColorByVIP(Text2DOutline outline, string colorStr1, string colorStr2)
    {
        GradientColorKey[] colorKeys = new GradientColorKey[2];
        var curTextGradient = outline.TextGradient;

        var tmpColorKey = curTextGradient.colorKeys[0];
        tmpColorKey.color = ColorUtils.HexToColor(colorStr1);
        colorKeys[0] = tmpColorKey;
        tmpColorKey = curTextGradient.colorKeys[1];
        tmpColorKey.color = ColorUtils.HexToColor(colorStr2);
        colorKeys[1] = tmpColorKey;
        outline.TextGradient.colorKeys = colorKeys;
    }

    /// <summary>
    /// 设置当前项和下一项中间的进度
    /// </summary>
    public void SetProgressBarState()
    {
        // Each row's bar covers the span from the previous level to this one: levels already
        // passed are full, later levels are empty, and the current level shows the share of
        // experience gained since the previous level's LevelNeed.
        if (rewardCfg.PassLevel < curLevel)
        {
            ui.ProgressBar.SetValue(1);
        }
        else if (rewardCfg.PassLevel == curLevel)
        {
            int lastCurLevelNeed = 0;
            if (rewardCfg.PassLevel > 1)
                lastCurLevelNeed = ActivityPassActCfgHelper.GetActivityRewardByPassIdAndLv(rewardCfg.ActivityPassID, rewardCfg.PassLevel - 1)
                                                       .LevelNeed;
            // Example: at PassLevel 3, with the previous LevelNeed 200, this LevelNeed 300 and
            // AllExp 250, the value is (250 - 200) / (300 - 200) = 0.5. At level 1 the baseline is
            // 0.
            float value = (float)(curAllExp - lastCurLevelNeed) / (rewardCfg.LevelNeed - lastCurLevelNeed);
            // Level 1 maps its share into the range 0.3 to 1, so its bar never starts empty; for
            // example, 40 of 100 experience gives 0.4 * 0.7 + 0.3 = 0.58.
            if (rewardCfg.PassLevel == 1)
                value = value * 0.7f + 0.3f;
            ui.ProgressBar.SetValue(value);
        }
        else ui.ProgressBar.SetValue(0);
    }

    // 小行绿色标签最终颜色：65D74A
    // 小行灰色标签最终颜色：80738A
    private readonly Color lvOutlineGray = ColorUtils.HexToColor("80738A");
    private readonly Color lvOutlineGreen = ColorUtils.HexToColor("65D74A");
    public void SetLevelNode()
    {
        // Example for the last condition: CurrentLevel 5, PassLevel 5, AllExp 300 and LevelNeed
        // 300 counts as reached even if nothing has been claimed.
        bool isHaveGet = GameEntity.DataCtrl.ActivityPassAct.IsNormalGetReward(rewardCfg.PassLevel) //主线奖励领取
                        || (curLevel > rewardCfg.PassLevel)                  // 当前级大于配置级，说明领取过了 
                        || (curLevel == rewardCfg.PassLevel && curAllExp >= rewardCfg.LevelNeed);

        string spritePath = isHaveGet
                            ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint1.png"
                            : "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint2.png";
        ui.Level.SetSpritePath(spritePath);

        // The outline color follows the same reached flag as the marker sprite, green when reached
        // and gray otherwise.
        ui.LevelText_MyText.GetComponent<Text2DOutline>().OutlineColor = isHaveGet ? lvOutlineGreen : lvOutlineGray;
        ui.LevelText_MyText.SetText(rewardCfg.PassLevel.ToString());
    }
    #endregion
    #region 按钮回调
    private void OnClickGetReward()
    {
        // The level and the award icon's world position are passed to the claim call. Afterwards
        // only the state and the mask, corner icon and button are redrawn; the count, progress bar
        // and level marker keep their current drawing.
        GameEntity.ActivityPassAct.GetPassRewardByLevel(rewardCfg.PassLevel, ui.AwardIcon.transform.position);
        UpdateState();
        UpdateAwardBgMaskAndCornerIcon();
    }

    private void OnClickAward()
    {
        if(rewardCfg.IsSpecialReward)
        {
            // Among special rewards, blueprint chests open the boss box detail window for the
            // reward id. Every other case builds a fresh reward item at the configured base count,
            // not the multiplied one, and lets it handle the click anchored at the background.
            if (GamePropCfgHelper.GetPropType(rewardCfg.RewardID) == GamePropsTypeEnum.BlueprintChest)
            {
                GameEntity.UICtrl.OpenWindow<UIBossBoxDetailWindow>((win) =>
                {
                    win.InitView(rewardCfg.RewardID);
                });
            }
            else
                BaseRewardItem.CreateByRewardId(rewardCfg.RewardID, rewardCfg.RewardNum).OnClick(ui.AwardBackground.transform);
        }
        else
            BaseRewardItem.CreateByRewardId(rewardCfg.RewardID, rewardCfg.RewardNum).OnClick(ui.AwardBackground.transform);
    }

    /// <summary>
    /// 点击飞行通证按钮
    /// </summary>
    private void OnClickShowBuyVip()
    {
        // Players who are already VIP get no window; everyone else gets the VIP purchase window.
        if (isVIP) return;
        GameEntity.UICtrl.OpenWindow<UIActivityPassActVIPWindow>();
    }
    #endregion
    #region 其他
    /// <summary>
    /// 代表该项的状态
    /// </summary>
    enum ItemState
    {
        /// <summary>
        /// 未解锁
        /// </summary>
        NotUnlock,
        /// <summary>
        /// 未领取普通奖励，玩家非vip
        /// </summary>
        NotGetNormalRewardAndNotVIP,
        /// <summary>
        /// 未领取普通奖励，玩家vip
        /// </summary>
        NotGetNormalRewaedAndVIP,
        /// <summary>
        /// 已领取普通奖励，未领取VIP奖励，玩家非VIP
        /// </summary>
        NotGetVIPRewardAndNotVIP,
        /// <summary>
        /// 已领取普通奖励，未领取VIP奖励，玩家VIP
        /// </summary>
        NotGetGetVIPRewardAndVIP,
        /// <summary>
        /// 已领取VIP奖励
        /// </summary>
        GetVIPReward,
    }


    #endregion
}
