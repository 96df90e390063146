/*
 * Shows one reward slot in the spin preview from a Data_EasterSpin entry. InitView builds a reward
 * item from the entry's reward id and count. It then picks one of three slot backgrounds by the
 * item's runtime type: tactical equipment, dynamic-level blueprint, or anything else. Last it
 * writes the "xN" count. A click on the common slot goes to the reward item's own click handler,
 * so InitView must run before the first click.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class UIEasterSpinPreviewReward : UIElement
{
    [UIViewBinding]
    private uiUIEasterSpinPreviewReward ui;

    private Data_EasterSpin currentConfig;
    private BaseRewardItem reward;

    protected override async ETTask OnAwake()
    {
        ui.CommonSlotBG.AddListener(OnBtnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(Data_EasterSpin dataEasterSpin)
    {
        currentConfig = dataEasterSpin;
        reward = BaseRewardItem.CreateByRewardId(currentConfig.RewardId, currentConfig.RewardNumber);
        switch (reward)
        {
            case TacticalRewardItem tacticalReward:
                ui.CommonSlotBG.SetActive(false);
                ui.TacticalSlotBG.SetActive(true);
                ui.EquipSlotBG.SetActive(false);
                EquipQuality quality = tacticalReward.TacticalConfig.Quality;
                // The prefab already holds one Star image, so one clone is added for each star
                // beyond the first. For example, a quality with 3 stars clones it twice. No clones
                // are removed here, so they add up across repeated InitView calls on the same
                // element.
                for (int i = 0; i < quality.GetStar() - 1; i++)
                {
                    GameObject.Instantiate(ui.Star.gameObject, ui.StarArea.transform);
                }

                ui.TacticalSlotBG.SetSpritePath(EquipQualityCfgHelper.GetQualityTacBgPath(quality));
                ui.TaticalIcon.SetSpritePath(tacticalReward.TacticalConfig.IconPath);
                break;
            case Blueprint_DynamicLv_RewardItem:
                ui.CommonSlotBG.SetActive(false);
                ui.TacticalSlotBG.SetActive(false);
                ui.EquipSlotBG.SetActive(true);
                ui.EquipIcon.SetSpritePath(reward.IconPath);
                ui.Icon.SetActive(false);
                break;
            default:
                ui.CommonSlotBG.SetActive(true);
                ui.TacticalSlotBG.SetActive(false);
                ui.EquipSlotBG.SetActive(false);
                // In the default case the background sprite comes from the config's
                // BackgroundColor quality, not from the reward item.
                ui.CommonSlotBG.targetGraphic.GetComponent<Image>().SetSpritePath(currentConfig.BackgroundColor.GetQualityBgByQuality());
                ui.Icon.SetSpritePath(reward.IconPath);
                break;
        }

        ui.Count.SetText(string.Format("x{0}", currentConfig.RewardNumber));
    }

    private void OnBtnClick()
    {
        reward.OnClick(ui.CommonSlotBG.transform);
    }
}
