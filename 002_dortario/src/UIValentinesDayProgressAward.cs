/*
 * Drives one node on a reward track, used for both the personal and the global track. The InitView
 * overload that is called sets isPersonal and the matching config, and that choice decides every
 * later branch. UpdateView compares the current candy count with the node's threshold and checks
 * whether the reward is claimed. It then sets the node colour, claimed mask, red dot, spine
 * animation and lock button. Clicking the background sends a claim for this node's level on the
 * active track. Clicking the lock runs the reward item's own click action.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIValentinesDayProgressAward : UIElement
{
    [UIViewBinding] private uiUIValentinesDayProgressAward ui;
    /// <summary>
    /// Level from the config; the parent uses it to find nodes by level.
    /// </summary>
    public int Lv { get; private set; }

    private bool isPersonal;
    private Data_ValentinesDayPersonal cfgPersonal;
    private Data_ValentinesDayGlobal globalConfig;
    private BaseRewardItem rewardItem;

    protected override async ETTask OnAwake()
    {
        ui.normalBg.AddListener(OnClickNormalBg);
        ui.normalLockBtn.AddListener(OnClickNormalLockBtn);
    }

    protected override void OnDestroy()
    {
    }

    public RectTransform GetNodeTrans()
    {
        // Returns the node image that the parent slider measures positions against.
        return ui.nodeImg.rectTransform;
    }

    public void InitView(Data_ValentinesDayPersonal cfg)
    {
        isPersonal = true;
        cfgPersonal = cfg;
        Lv = cfg.Lv;

        rewardItem = BaseRewardItem.CreateByRewardId(cfg.RewardId, cfg.RewardNum);
        SetItemNode(rewardItem, ui.awardIcon1, ui.printBg1, ui.printIncon1, ui.rewardNum1);

        // The personal track labels a node with its raw candy threshold.
        ui.lvText.SetText(UnitUtils.ConvertCurrencyFormat(cfg.CandyCount));
        ui.normalBg.image.SetSpritePath(rewardItem.IconBgPath);
    }

    public void InitView(Data_ValentinesDayGlobal cfg, int maxCandies)
    {
        isPersonal = false;
        globalConfig = cfg;
        Lv = cfg.Lv;

        rewardItem = BaseRewardItem.CreateByRewardId(cfg.RewardId, cfg.RewardNum);
        SetItemNode(rewardItem, ui.awardIcon1, ui.printBg1, ui.printIncon1, ui.rewardNum1);

        // The global track labels a node with its share of the top goal. Example: 300 of 1200
        // shows "25%".
        ui.lvText.SetText($"{100f * cfg.CandyCount / maxCandies:F0}%");
        ui.normalBg.image.SetSpritePath(rewardItem.IconBgPath);
    }

    public void UpdateView(double currentCandies)
    {
        if (isPersonal)
        {
            var isComplete = GameEntity.DataCtrl.ValentinesDay.IsPersonalRewardGet(cfgPersonal.Lv);
            var isArrive = currentCandies >= cfgPersonal.CandyCount;
            // Multiplying Color by 2/3 scales alpha too, so unreached nodes are a semi-transparent
            // grey.
            var nodeColor = isArrive ? new Color(38f / 255f, 247f / 255f, 1f) : Color.white * (2f / 3f);
            UpdateItem(isComplete, isArrive, nodeColor);
        }
        else
        {
            var isComplete = GameEntity.DataCtrl.ValentinesDay.IsGlobalRewardGet(globalConfig.Lv);
            var isArrive = currentCandies >= globalConfig.CandyCount;
            var nodeColor = isArrive ? new Color(1f, 185f / 255f, 0f) : Color.white * (2f / 3f);
            UpdateItem(isComplete, isArrive, nodeColor);
        }
    }

    private void UpdateItem(bool isComplete, bool isArrive, Color nodeColor)
    {
        // Claimed shows the mask. Reached but unclaimed shows the red dot and the animation. Not
        // reached shows the lock button.
        var showRed = !isComplete & isArrive;
        ui.item1Mask.SetActive(isComplete);
        ui.nodeImg.SetColor(nodeColor);
        ui.normalRed.SetActive(showRed);
        ui.spineAnim.gameObject.SetActive(showRed);
        ui.normalLockBtn.gameObject.SetActive(!isComplete && !isArrive);
    }

    private void SetItemNode(BaseRewardItem item, Image icon, Image printBg, Image printIcon, MyText text)
    {
        // Blueprint rewards appear inside the print frame with both a background and an icon; any
        // other reward shows only the plain icon.
        var hideIcon = item.RewardType == RewardTypeEnum.Blueprint;

        icon.SetActive(!hideIcon);
        printBg.SetActive(hideIcon);

        if (hideIcon)
        {
            printBg.SetSpritePath(item.IconBgPath);
            printIcon.SetSpritePath(item.IconPath);
        }
        else
        {
            icon.SetSpritePath(item.IconPath);
        }

        text.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(item.AwardPropCount));
    }

    private void OnClickNormalBg()
    {
        // Claims on whichever track InitView chose; this method does not check the displayed state
        // first.
        if (isPersonal)
        {
            GameEntity.ValentinesDay.GetPersonalReward(cfgPersonal.Lv, ui.normalBg.transform.position);
        }
        else
        {
            GameEntity.ValentinesDay.GetGlobalReward(globalConfig.Lv, ui.normalBg.transform.position);
        }
    }

    private void OnClickNormalLockBtn()
    {
        // The null-conditional covers a click that arrives before either InitView has set
        // rewardItem.
        rewardItem?.OnClick(ui.normalBg.transform);
    }
}
