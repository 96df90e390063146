/*
 * Shows one tactical's level-up card. UpdateInfoByTacticalEquip fills the quality background,
 * icon, stars and the before and after levels from config and player data, and hides the card if
 * the config is missing. DoFade fades the card in over 0.3 seconds, then plays the level-up Spine
 * animation. OnAwake must finish first, because it sets up the stars and the CanvasGroup that both
 * methods use.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using DG.Tweening;

public class UITacticalEquipUpgradeItem : UIElement
{
    /// <summary>
    /// UI绑定组件预制体
    /// </summary>
    [UIViewBinding]
    private uiUITacticalEquipUpgradeItem ui = null;

    /// <summary>星星插槽</summary>
    private UIStarsItem starsItem = new UIStarsItem();
    /// <summary>淡入用的画布组</summary>
    private CanvasGroup canvasGroup = null;
    /// <summary>装备Id</summary>
    private int tacticalEquipId = 0;

    private string upLevelAnimName = "levelup";

    protected override async ETTask OnAwake()
    {
        await starsItem.Awake(ui.UIStarsItem.gameObject, null);
        canvasGroup = transform.GetComponent<CanvasGroup>();
    }

    protected override void OnDestroy()
    {
        starsItem.Destroy();
    }

    public void UpdateInfoByTacticalEquip(int tacticalId)
    {
        Data_Tactical cfg = TacticalCfgHelper.GetTacticalCfg(tacticalId);
        if (cfg == null)
        {
            transform.SetActive(false);
            Debug.LogError(string.Format("[{0}] 装备配置不存在，id:{1}", "UITacticalEquipItem", tacticalId));
            return;
        }
        transform.SetActive(true);
        TacticalInfo info = GameEntity.DataCtrl.Tactical.GetTacticalInfoById(tacticalId);
        Data_EquipQuality qualityCfg = EquipQualityCfgHelper.GetQualityCfg(cfg.Quality);
        starsItem.SetStar(qualityCfg.StarNum);
        ui.QualityBg.SetSpritePath(qualityCfg.TacBgPath, false);
        ui.Icon.SetSpritePath(cfg.IconPath, false);
        //设置等级
        ui.BeforeLevel_MyText.SetText(string.Format("{0}",info.Lv - 1));
        ui.CurrLevel_MyText.SetText(string.Format("{0}",info.Lv));
    }

    public Tweener DoFade()
    {
        // Alpha is forced to 0 so every call replays the fade from fully hidden.
        canvasGroup.alpha = 0;
        return canvasGroup.DOFade(1, 0.3f).OnComplete(() => {
            ui.Spine_SkeletonGraphic.Play(upLevelAnimName, 0, false);
        });
    }
}
