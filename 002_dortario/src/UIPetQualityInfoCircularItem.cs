/*
 * Fills one row of the pet info quality list. It shows the quality badge and a localized line
 * built from how many special attributes this pet unlocks at that quality and the max-level
 * addition value for it.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;



[UIWindowConfigBinding(0)]
public class UIPetQualityInfoCircularItem : UIWindow
{
    #region 生命周期

    [UIViewBinding]
    private uiUIPetQualityInfoCircularItem ui;

    private UIQualityItem qualityItem;

    protected override async ETTask OnAwake()
    {
        Init();
    }

    protected override void OnDestroy()
    {
        qualityItem.Destroy();
    }

    #endregion

    private void Init()
    {
        qualityItem = new UIQualityItem();
        qualityItem.Awake(ui.UIQualityItem.gameObject);
    }

    public void RefreshUI(int petId, EquipQuality quality)
    {
        qualityItem.InitItem(quality);

        var unlockSpecialAttrCount = PetCfgHelper.GetPetUnlockSpecialAttrCountByQuality(petId, quality);

        // Rounded to two decimals before the percent sign is added; for example, 7.456 becomes
        // "7.46%".
        var additionValue = string.Format("{0}%", System.Math.Round(PetCfgHelper.GetMaxLvPetSpecialAttrAdditionValueByQuality(quality), 2));
        ui.Desc.SetTextID("UIPetInfoWindow_2", unlockSpecialAttrCount, additionValue);
    }
}
