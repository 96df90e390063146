/*
 * Draws one reward node on a Christmas tree progress track, in either personal or server-wide
 * mode. The mode is chosen by which InitView overload is called. InitView fixes the tier config,
 * reward icon and threshold label. UpdateView is then called with the current candy total and
 * picks the claimed, claimable or locked look. Clicking the node background asks the Christmas
 * controller to claim the tier, while the lock button opens the reward's own detail view.
 */
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using ET;

public class UIChristmasTreeProgressAward : UIElement
{
    [UIViewBinding] private uiUIChristmasTreeProgressAward ui;
    
    public int Lv { get; private set; }

    /// <summary>
    /// Selects whether the update and click handlers read cfgPersonal or cfgServer. Only the config
    /// set by the last InitView call is used.
    /// </summary>
    private bool isPersonal;
    
    private Data_ChristmasTree_Personal cfgPersonal;
    private Data_ChristmasTree_Server cfgServer;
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
        return ui.nodeImg.rectTransform;
    }
    
    public void InitView(Data_ChristmasTree_Personal cfg)
    {
        
        isPersonal = true;
        cfgPersonal = cfg;
        Lv = cfg.Lv;
        rewardItem = BaseRewardItem.CreateByRewardId(cfg.RewardId, cfg.RewardNum);
        SetItemNode(rewardItem, ui.awardIcon1, ui.printBg1, ui.printIncon1, ui.rewardNum1);
        ui.lvText.SetText( UnitUtils.ConvertCurrencyFormat(cfg.CandyCount));
        ui.normalBg.image.SetSpritePath(rewardItem.IconBgPath);
    }

    public void InitView(Data_ChristmasTree_Server cfg, int maxCandies)
    {
        isPersonal = false;
        cfgServer = cfg;
        Lv = cfg.Lv;
        rewardItem = BaseRewardItem.CreateByRewardId(cfg.RewardId, cfg.RewardNum);
        SetItemNode(rewardItem, ui.awardIcon1, ui.printBg1, ui.printIncon1, ui.rewardNum1);
        // The label is the tier's share of maxCandies, rounded to a whole percent. For example,
        // CandyCount 250 of 1000 gives 25, shown as "25%".
        ui.lvText.SetText((100f * cfg.CandyCount / maxCandies).ToString("F0")+"%");
        ui.normalBg.image.SetSpritePath(rewardItem.IconBgPath);
    }

    public void UpdateView(double currentCandies)
    {
        if (isPersonal)
        {
            var isGet = GameEntity.DataCtrl.Christmas.IsPersonalRewardGet(cfgPersonal.Lv);
            var isArrive = currentCandies >= cfgPersonal.CandyCount;
            // A reached tier gets its mode colour: cyan here, orange in server mode. Otherwise the
            // node uses white scaled by two thirds, which in Unity also scales alpha by the same
            // factor.
            UpdateItem(isGet, isArrive, isArrive ? new UnityEngine.Color(38f/255,247f/255,1f) : UnityEngine.Color.white*0.6666667f);
        }
        else
        {
            var isGet = GameEntity.DataCtrl.Christmas.IsServerRewardGet(cfgServer.Lv);
            var isArrive = currentCandies >= cfgServer.CandyCount;
            UpdateItem(isGet, isArrive,isArrive ? new UnityEngine.Color(1,185f/255,0) : UnityEngine.Color.white*0.6666667f);
        }
    }
    
    private void UpdateItem(bool isGet, bool isArrive, UnityEngine.Color nodeColor)
    {
        // There are three looks. Claimed shows the mask. Reached but unclaimed shows the red dot
        // and the spine animation. Not reached shows the lock button.
        var isCanGet = !isGet && isArrive;
        ui.item1Mask.SetActive(isGet);
        ui.nodeImg.SetColor(nodeColor);
        
        ui.normalRed.SetActive(isCanGet);
        
        ui.spineAnim.gameObject.SetActive(isCanGet);
        ui.normalLockBtn.gameObject.SetActive(!isGet && !isArrive);
    }

    private void OnClickNormalBg()
    {
        if (isPersonal)
        {
            GameEntity.Christmas.GetPersonalReward(cfgPersonal.Lv, ui.normalBg.transform.position);
        }
        else
        {
            GameEntity.Christmas.GetServerReward(cfgServer.Lv, ui.normalBg.transform.position);
        }
    }

    private void OnClickNormalLockBtn()
    {
        rewardItem?.OnClick(ui.normalBg.transform);
    }
    
    
    private void SetItemNode(BaseRewardItem item, Image icon, Image printBg, Image printIcon, MyText text)
    {
        // Blueprint rewards draw their icon on a print background and hide the plain icon. All
        // other rewards use the plain icon only.
        var isBlueprint = item.RewardType ==  RewardTypeEnum.Blueprint;
        icon.SetActive(!isBlueprint);
        printBg.SetActive(isBlueprint);
        if (isBlueprint)
        {
            printBg.SetSpritePath(item.IconBgPath);
            printIcon.SetSpritePath(item.IconPath);
        }
        else
        {
            icon.SetSpritePath(item.IconPath);
        }
        
        // The count is prefixed with "x" and formatted by the shared currency helper.
        text.SetText("x"+ UnitUtils.ConvertCurrencyFormatDynamic(item.AwardPropCount,false,false));
    }
}
