/*
 * Shows one reward tier of a growth pack: its description, up to as many reward slots as the
 * prefab has, and a claim state. Awake collects the slot transforms and wires each slot to a prop
 * info bubble. Init loads the tier's config by terrain and id, and UpdateUI redraws from that
 * config and from the activity data. The owning window calls UpdateUI again after purchases and
 * claims.
 */
using ET;
using Dortario.PB;
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIGrowthPackRewardItem : UIElement
{
    [UIViewBinding] private uiUIGrowthPackRewardItem ui;

    /// <summary>
    /// Lists the slot transforms in child order. Position i draws cfg.RewardIds[i].
    /// </summary>
    private List<Transform> items = new List<Transform>();

    /// <summary>
    /// Sets the outline colour around manager-piece icons. Color_Outline_Device is used for
    /// device-piece icons.
    /// </summary>
    readonly Color Color_Outline_Manager = ColorUtils.HexToColor("EFD26D");
    readonly Color Color_Outline_Device = ColorUtils.HexToColor("DADDE1");

    private int terrainID;
    private int id;
    private Data_ActGrowthPack cfg;

    protected override async ETTask OnAwake()
    {
        foreach (Transform child in ui.RewardItemParents.transform)
        {
            items.Add(child);
        }

        ui.BtnClaim.AddListener(BtnClaim);

        InitBtnClick();
    }

    protected override void OnDestroy()
    {
    }

    #region Init

    public void Init(int terrainID, int id)
    {
        this.terrainID = terrainID;
        this.id = id;
        // Every later redraw, click and claim reads cfg, so Init must run before UpdateUI or any
        // slot click.
        this.cfg = ActGrowthPackCfgHelper.GetGrowthPackCfg(terrainID, id);

        UpdateUI();
    }

    #endregion


    #region 点击事件

    private void InitBtnClick()
    {
        for (int i = 0; i < items.Count; i++)
        {
            int index = i;
            // Copies i into index, so each closure keeps its own slot rather than the final value
            // of the loop counter.
            items[i].GetComponent<ButtonPress>().AddListener(() => { OnClick(index); });
        }
    }

    private void OnClick(int index)
    {
        // Uses the same slot index as UpdateUI, so the bubble describes the reward drawn in that
        // slot.
        GameEntity.TipCtrl.ShowCommonPropBubbleWindow(cfg.RewardIds[index], items[index]);
    }

    #endregion

    public void UpdateUI()
    {
        var isMeetCondition = GrowthPackCfgExtend.IsMeetCondition(cfg);
        var isClaimed = GameEntity.DataCtrl.ActivityTerrain.IsClaimedGrowthPack(id);
        var isBuyGrowthPack = GameEntity.DataCtrl.ActivityTerrain.IsBuyGrowthPack;

        ui.txtDesc.SetText(cfg.GetDesc());

        for (int i = 0; i < items.Count; i++)
        {
            // Slots beyond the config's reward count are hidden. For example, with four slots and
            // two rewards, slots 2 and 3 are switched off.
            if (i >= cfg.RewardIds.Length)
            {
                items[i].SetActive(false);
                continue;
            }

            items[i].SetActive(true);
            // Reads RewardNums at the same index, so it needs RewardNums to be at least as long as
            // RewardIds.
            UpdateReawrdItem(items[i], cfg.RewardIds[i], cfg.RewardNums[i], isClaimed);
        }

        // A claimed tier shows only the claimed label. Otherwise the claim button or the
        // not-yet-met marker shows, depending on the condition.
        if (isClaimed)
        {
            ui.txtClaimed.SetActive(true);
            ui.BtnClaim.SetActive(false);
            ui.BtnUncomplete.SetActive(false);
        }
        else
        {
            ui.txtClaimed.SetActive(false);
            ui.BtnClaim.SetActive(isMeetCondition);
            ui.BtnUncomplete.SetActive(!isMeetCondition);

            // The red dot is only set here. It sits under BtnClaim, so in the claimed case it is
            // hidden along with the button.
            ui.imgRedDot.SetActive(isBuyGrowthPack);
        }
    }

    private void UpdateReawrdItem(Transform item, int rewardId, double rewardNum, bool isClaimed)
    {
        var imgProp = item.Find("imgProp").GetComponent<Image>();
        var txtCount = item.Find("txtCount").GetComponent<MyText>();
        var claimed = item.Find("claimed");

        var imgManagerIcon = item.Find("imgManagerIcon").GetComponent<Image>();
        var outlineController = imgManagerIcon.transform.GetComponent<UIOutlineController>();

        // 是否为主理人碎片
        var propsTypeEnum = GamePropCfgHelper.GetPropType(rewardId);
        bool isManagerPiece = propsTypeEnum == GamePropsTypeEnum.ManagerPiece;
        bool isDeivcePiece = propsTypeEnum == GamePropsTypeEnum.DevicePiece;

        // The overlay icon shows only for manager or device pieces. Other props keep just their
        // own sprite.
        imgManagerIcon.SetActive(isManagerPiece || isDeivcePiece);

        if (isManagerPiece)
        {
            // 显示朋友头像
            var managerId = GamePropCfgHelper.GetPropParams(rewardId)[0];
            // The first prop parameter is used as the manager id for the avatar.
            imgManagerIcon.SetSpritePath(ManagerCfgHelper.GetManagerAvatarPath2(managerId));
            outlineController.SetOutlineColor(Color_Outline_Manager);
            imgProp.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/Common/Icon_Activity_MrgCard_2.png");
        }
        else if (isDeivcePiece)
        {
            // 显示设备图标
            var deviceId = GamePropCfgHelper.GetPropParams(rewardId)[0];
            // For device pieces, the first prop parameter is the device id, and the icon comes
            // from that device's product config.
            imgManagerIcon.SetSpritePath(DeviceCfgHelper.GetProductCfgByDeviceId(deviceId).IconPath());
            outlineController.SetOutlineColor(Color_Outline_Device);
            imgProp.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/Common/Icon_Activity_ProdCard_2.png");
        }
        else
        {
            // 显示货币Icon
            imgProp.SetPropSprite(rewardId);
        }

        // Count and claimed mark are set for every reward type, after the type-specific icons.
        txtCount.SetCurrencyCountText(rewardNum);
        claimed.SetActive(isClaimed);
    }


    #region btn click

    private void BtnClaim()
    {
        // Claiming needs the pack to be bought. Without it a tip is shown and nothing is claimed.
        if (!GameEntity.DataCtrl.ActivityTerrain.IsBuyGrowthPack)
        {
            GameEntity.TipCtrl.Tip("GrowthPack_10");
            return;
        }

        // The call is not limited to this tier's id; it goes to the claim for all available growth
        // pack rewards.
        GameEntity.ActGrowthPack.GetAllAvailableGrowthPackRewards();
    }

    #endregion
}
