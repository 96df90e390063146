/*
 * Fills one pack-item slot from a prop id and count. Refresh builds a reward item and then picks
 * one of four visual groups: supervisor piece, tactical item, equipment blueprint or other. It
 * activates only that group and deactivates the rest. A supervisor piece is recognised by its prop
 * config's useType and returns early after writing its own count. The other three are told apart
 * by the reward item's runtime type and share the count line at the end. Clicks are forwarded to
 * the stored reward item, so Refresh must run before the first click.
 */
using Dortario.PB;
using Dortario.Framework;
using ET;

/// <summary>
/// 员工背包UI
/// </summary>
public class UISupervisorPackItemSlot : UIElement
{
    [UIViewBinding] private uiUISupervisorPackItemSlot ui;

    /// <summary>
    /// Null until the first Refresh; OnClick dereferences it.
    /// </summary>
    private BaseRewardItem baseRewardItem;

    protected override async ETTask OnAwake()
    {
        // Registered once per slot; Refresh can run many times without adding more listeners.
        ui.Btn.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void Refresh(int propId, double count)
    {
        // Its runtime type decides the branch below for anything that is not a supervisor piece.
        baseRewardItem = BaseRewardItem.CreateByRewardId(propId, count);
        var itemCfg = GamePropCfgHelper.GetPropCfgByID(propId);

        // The piece check comes before the type checks and returns early.
        if (itemCfg.useType == GamePropsTypeEnum.SupervisorSystemPiece)
        {
            //员工碎片
            int sid = SupervisorConfigHelper.GetSupervisorIdByPieceId(baseRewardItem.AwardPropId);
            string headIconPath = SupervisorConfigHelper.GetAvatarPathById(sid);
            string jobIconPath = null;
            // The job and head icons are set only when a supervisor config exists for the piece;
            // otherwise those images keep their previous sprites.
            if (SupervisorConfigHelper.GetSupervisorConfigById(sid) != null)
            {
                jobIconPath = SupervisorConfigHelper.GetSupervisorJobImageById(sid);
                //员工头像信息
                ui.SupervisorJob.SetSpritePath(jobIconPath);

                if (headIconPath != null)
                {
                    ui.SupervisorHead.GetComponent<UnityEngine.UI.Image>().SetSpritePath(headIconPath);
                }
            }

            // The background comes from the prop config's quality, not from the supervisor's data.
            ui.SupervisorBg.SetSpritePath(GamePropCfgHelper.GetPropQualityBgPath(itemCfg.quality));
            ui.SupervisorSlotGroup.gameObject.SetActive(true);
            ui.OtherSlotGroup.gameObject.SetActive(false);
            ui.TacticalSlotGroup.gameObject.SetActive(false);
            ui.EquipSlotGroup.gameObject.SetActive(false);

            //数量
            string amountStr = UnitUtils.ConvertCurrencyFormatDynamic(baseRewardItem.AwardPropCount);
            ui.Count.SetText("x" + amountStr);
            // Returning here skips the shared count line at the end of the method.
            return;
        }

        //其他道具
        if (baseRewardItem is TacticalRewardItem tRewardItem)
        {
            EquipQuality quality = tRewardItem.TacticalConfig.Quality;
            // One star already exists in the prefab, so GetStar() - 1 copies are added, for
            // example 3 stars gives 2 copies. Copies from an earlier Refresh are removed first.
            foreach (UnityEngine.Transform child in ui.StarArea.transform)
            {
                if (child.gameObject != ui.Star.gameObject)
                    UnityEngine.Object.Destroy(child.gameObject);
            }
            for (int i = 0; i < quality.GetStar() - 1; i++)
            {
                UnityEngine.Object.Instantiate(ui.Star.gameObject, ui.StarArea.transform);
            }

            // The tactical background is picked by the tactical config's quality.
            ui.TacticalSlotBG.SetSpritePath(EquipQualityCfgHelper.GetQualityTacBgPath(quality));
            //战术，先按道具的提供
            ui.TaticalIcon.SetSpritePath(tRewardItem.TacticalConfig.IconPath);


            ui.SupervisorSlotGroup.gameObject.SetActive(false);
            ui.OtherSlotGroup.gameObject.SetActive(false);
            ui.TacticalSlotGroup.gameObject.SetActive(true);
            ui.EquipSlotGroup.gameObject.SetActive(false);
        }
        else if (baseRewardItem is Blueprint_DynamicLv_RewardItem rewardEquip)
        {
            //装备
            ui.EquipIcon.SetSpritePath(baseRewardItem.IconPath);

            // Only the icon is set for equipment; EquipSlotBG is left as it is.
            ui.SupervisorSlotGroup.gameObject.SetActive(false);
            ui.OtherSlotGroup.gameObject.SetActive(false);
            ui.TacticalSlotGroup.gameObject.SetActive(false);
            ui.EquipSlotGroup.gameObject.SetActive(true);
        }
        else
        {
            // Any other prop uses the quality background and the reward item's own icon.
            ui.OtherSlotBG.SetSpritePath(GamePropCfgHelper.GetPropQualityBgPath(itemCfg.quality));
            ui.OtherIcon.SetSpritePath(baseRewardItem.IconPath);

            ui.SupervisorSlotGroup.gameObject.SetActive(false);
            ui.OtherSlotGroup.gameObject.SetActive(true);
            ui.TacticalSlotGroup.gameObject.SetActive(false);
            ui.EquipSlotGroup.gameObject.SetActive(false);
        }

        // 数量
        ui.Count.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(baseRewardItem.AwardPropCount));
    }

    private void OnClick()
    {
        // Hands the click to the reward item together with this slot's transform.
        baseRewardItem.OnClick(transform);
    }
}
