/*
 * Shows a paid offer for one helmet pack stage: the equipment's name, icon, level, stars and
 * attributes, plus the rewards, the local price and a purchase button. After showing, RefreshUI
 * reads the store config and current stage index, builds equipInfo, then fills the equipment,
 * reward and price sections. Each section that rereads the stage closes the window when the index
 * is negative. Attribute rows and reward slots are pooled and grown on demand, and extras are
 * hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(106)]
public class UIHelmentPushPackWindow : UIWindow
{
    [UIViewBinding] private uiUIHelmentPushPackWindow ui;

    /// <summary>
    /// Pooled rows; RefreshEquipAttr only ever adds to this list.
    /// </summary>
    private List<UIHelmentPushPackEquipAttrItem> equipAttrItems = new List<UIHelmentPushPackEquipAttrItem>();

    private UIStarsItem starsItem;
    /// <summary>
    /// Set by RefreshUI and read by RefreshEquipInfo and RefreshEquipAttr, so those must run after
    /// it.
    /// </summary>
    private EquipInfo equipInfo;

    protected override async ETTask OnAwake()
    {
        ui.Btn_PurchaseButton.OverrideListener(OnBtnClick);
        ui.CloseBtn.AddListener(ToCloseWindow);
        await Init();
    }

    protected override void OnDestroy()
    {
        
    }

    protected override async ETTask OnAfterShow(object[] args)
    {
        RefreshUI();
    }

    /// <summary>
    /// starsItem is created here during OnAwake, before OnAfterShow uses it in
    /// RefreshEquipBaseInfo.
    /// </summary>
    private async ETTask Init()
    {
        starsItem = new UIStarsItem();
        await starsItem.Awake(ui.UIStarsItem.gameObject);
    }

    private void RefreshUI()
    {
        var cfg = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Helment>(StoreProductEnum.ws_militaryhelment);
        int pack = StoreCfgHelper.GetCurrHelmentPackStage();
        // A negative stage index closes the window instead of indexing the per-stage config
        // arrays.
        if (pack < 0)
        {
            ToCloseWindow();
            return;
        }
        
        // The stage index picks the equipment id and level from parallel arrays.
        equipInfo = BaseEquipCfgHelper.GetEquipInfo(cfg.RewardEquipId[pack], cfg.RewardEquipLv[pack]);
        RefreshEquipInfo();
        RefreshRewards();
        RefreshPrice();
    }

    private void RefreshEquipInfo()
    {
        ui.Title.SetText(BaseEquipCfgHelper.GetEquipName(equipInfo.slotInfo.BaseEquipId));
        RefreshEquipBaseInfo();
        RefreshEquipAttr().Coroutine();
    }

    private void RefreshEquipBaseInfo()
    {
        var storeCfg = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Helment>(StoreProductEnum.ws_militaryhelment);
        if (storeCfg == null)
            return;
        
        int pack = StoreCfgHelper.GetCurrHelmentPackStage();
        if (pack < 0)
        {
            ToCloseWindow();
            return;
        }

        var equipCfg = BaseEquipCfgHelper.GetEquipCfg(storeCfg.RewardEquipId[pack]);
        
        ui.EquipQualityBg.SetSpritePath(EquipQualityCfgHelper.GetQualityBgPath(equipCfg.Quality));
        ui.EquipIcon.SetSpritePath(equipCfg.IconPath());
        ui.EquipLv.SetText($"Lv.{storeCfg.RewardEquipLv[pack]}");
        starsItem.SetStar(equipCfg.Quality);
    }

    private async ETTask RefreshEquipAttr()
    {
        var allAttr = equipInfo.battleInfo.GetAllAttributesGreaterThanZero().ToList();
        
        // Creates only the shortfall: with 4 attributes and 2 existing rows, 2 are created, and a
        // negative difference creates none.
        int needCreateCount = allAttr.Count - equipAttrItems.Count;
        for (int i = 0; i < needCreateCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIHelmentPushPackEquipAttrItem>(ui.AttrGroup.transform, "Assets/ResBundles/Prefabs/UI/Store/UIHelmentPushPackEquipAttrItem.prefab");
            equipAttrItems.Add(item);
        }

        EquipInfo prevEquip;
        // Compares against whatever is equipped in the same slot, to mark attributes that would
        // increase.
        if (GameEntity.DataCtrl.Equip.TryGetEquipSlotInfoBySlot(equipInfo.slotInfo.Slot, out EquipSlotInfo equipSlotInfo))
        {
            prevEquip = BaseEquipCfgHelper.GetEquipInfo(equipSlotInfo.BaseEquipId, equipSlotInfo.Lv);
        }
        else
        {
            prevEquip = default;
        }

        for (int i = 0; i < equipAttrItems.Count; i++)
        {
            equipAttrItems[i].SetActivatedState(i < allAttr.Count);
            if (i < allAttr.Count)
            {
                double prevValue = prevEquip.battleInfo.GetValueByAttribute(allAttr[i].Key);
                // The arrow shows only on a strict increase: an offered 120 against an equipped
                // 100 shows it, while equal values do not.
                equipAttrItems[i].RefreshUI(allAttr[i].Key, allAttr[i].Value, allAttr[i].Value > prevValue);
            }
        }
        
        // Rebuilds now so the group's size reflects the rows just created or toggled.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.AttrGroup.transform as RectTransform);
    }

    private void RefreshPrice()
    {
        ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_militaryhelment));
    }

    private void RefreshRewards()
    {
        var cfg = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Helment>(StoreProductEnum.ws_militaryhelment);
        if (cfg == null)
            return;

        int pack = StoreCfgHelper.GetCurrHelmentPackStage();
        if (pack < 0)
        {
            ToCloseWindow();
            return;
        }
        
        // Child 0 acts as the template: with 3 rewards and 1 child, 2 clones are made. If a later
        // call has only 2 rewards, the third child is hidden.
        int needCreateCount = cfg.RewardsId[pack].Length - ui.RewardGroup.transform.childCount;
        var templateItem = ui.RewardGroup.transform.GetChild(0).gameObject;

        for (int i = 0; i < needCreateCount; i++)
        {
            GameObject.Instantiate(templateItem, ui.RewardGroup.transform);
        }

        for (int i = 0; i < ui.RewardGroup.transform.childCount; i++)
        {
            var item = ui.RewardGroup.transform.GetChild(i);
            item.gameObject.SetActive(i < cfg.RewardsId[pack].Length);

            if (i < cfg.RewardsId[pack].Length)
            {
                var icon = item.Find("Icon").GetComponent<UnityEngine.UI.Image>();
                var count = item.Find("Count").GetComponent<UnityEngine.UI.Text>();

                // RewardsId and RewardsCount are parallel per-stage arrays read at the same index.
                icon.SetPropSprite((PropsIdEnum)cfg.RewardsId[pack][i]);
                count.SetCurrencyCountText(cfg.RewardsCount[pack][i]);

                LayoutRebuilder.ForceRebuildLayoutImmediate(item as RectTransform);
            }
        }

        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.RewardGroup.transform as RectTransform);
    }

    private void OnBtnClick()
    {
        // When purchase isn't allowed, the click does nothing and the window stays open.
        if (StoreCfgHelper.IsCanPurchaseStoreProduct(StoreProductEnum.ws_militaryhelment))
        {
            ui.Btn_PurchaseButton.OnClickBtn();
            ToCloseWindow();
        }
    }
}
