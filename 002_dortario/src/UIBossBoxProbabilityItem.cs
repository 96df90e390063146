/*
 * Fills one row of a box's probability list and sends its two buttons to detail windows. OnAwake
 * caches the outline component and wires the buttons, so it must run before either InitView
 * overload. Each InitView stores the row data and a DetailWindowState, then sets the icon,
 * percentage, quality text, colours and background from the quality configs. The click handlers
 * later read that stored state and data to pick which window to open, and they pass it the row's
 * quality.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIBossBoxProbabilityItem : UIElement
{
    [UIViewBinding]
    private uiUIBossBoxProbabilityItem ui;
    /// <summary>
    /// Outline on txtQualityAndNum, looked up once in OnAwake; both InitView overloads set its
    /// colour, so they depend on OnAwake having run.
    /// </summary>
    private Text2DOutline m_txtQualityOutLine;
    private BossBoxProbabilityData m_probabilityData;
    /// <summary>
    /// Set by InitView and read by m_onClickInfo to decide which gallery or detail window the info
    /// button opens.
    /// </summary>
    private DetailWindowState state;
    protected override async ETTask OnAwake()
    {
        m_txtQualityOutLine = ui.txtQualityAndNum.GetComponent<Text2DOutline>();
        ui.btnInfo.AddListener(m_onClickInfo);
        ui.btnBlueprintIcon.AddListener(onClickIcon);
    }
    protected override void OnDestroy()
    {

    }
    /// <summary>
    /// Blueprint-box variant that always sets state to BlueprintBox. A call with one argument
    /// resolves here, not to the three-parameter overload, because C# prefers the candidate that
    /// needs no default values filled in.
    /// </summary>
    public void InitView(BossBoxProbabilityData data)
    {
        m_probabilityData = data;
        state = DetailWindowState.BlueprintBox;
        if (data.IsGearPiece)
        {
            string path = BlueprintCfgHelper.GetGearPieceIconPath(data.Quality);
            ui.imgBlueprintIcon.SetSpritePath(path);
        }
        else
        {
            string path = BlueprintCfgHelper.GetPrintRandomBgPath(data.Quality);
            ui.imgBlueprintIcon.SetSpritePath(path);
        }
        ui.txtProbability.SetText($"{data.Probability}%");
        var qualityName = EquipQualityCfgHelper.GetQualityName(data.Quality);
        var qualityTextColor = EquipQualityCfgHelper.GetQualityColor(data.Quality);
        var outlineColor = EquipQualityCfgHelper.GetQualityOutlineColor(data.Quality);
        // Gear pieces show the gear-piece prop name instead of the quality name, e.g. "<prop name>
        // x3" when BlueprintNum is 3.
        if (data.IsGearPiece)
        {
            var propId = BlueprintCfgHelper.GetGearPiecePropId(data.Quality);
            ui.txtQualityAndNum.SetText($"{GamePropCfgHelper.GetPropName(propId)}  x{data.BlueprintNum}");
        }
        else
        {
            ui.txtQualityAndNum.SetText($"{qualityName}  x{data.BlueprintNum}");
        }

        ui.txtQualityAndNum.color = qualityTextColor;
        m_txtQualityOutLine.OutlineColor = outlineColor;
        var cfg = EquipQualityCfgHelper.GetQualityCfg(data.Quality);
        ui.imgBg.SetColor(cfg.BgColor1);

    }
    /// <summary>
    /// Pet or tactical variant: boxId 1 uses the pet quality config and 2 uses the tactical one.
    /// Any other boxId leaves path null and keeps the state from the previous call.
    /// </summary>
    public void InitView(BossBoxProbabilityData data, int boxId = 1, bool isShowInfo = false)
    {
        m_probabilityData = data;
        string path = default;
        switch (boxId)
        {
            case 1:
                state = DetailWindowState.PetBox;
                path = PetCfgHelper.GetPetQualityAttrCfg(data.Quality).RandomBgPath;
                break;
            case 2:
                state = DetailWindowState.Tactical;
                path = TacticalCfgHelper.GetTacticalQualityCfgByQuality(data.Quality).RandomBgPath;
                break;
        }
        ui.imgBlueprintIcon.SetSpritePath(path);
        ui.txtProbability.SetText($"{data.Probability}%");
        var qualityName = EquipQualityCfgHelper.GetQualityName(data.Quality);
        var qualityTextColor = EquipQualityCfgHelper.GetQualityColor(data.Quality);
        var outlineColor = EquipQualityCfgHelper.GetQualityOutlineColor(data.Quality);
        ui.txtQualityAndNum.SetText($"{qualityName}  x{data.BlueprintNum}");
        ui.txtQualityAndNum.color = qualityTextColor;
        m_txtQualityOutLine.OutlineColor = outlineColor;
        var cfg = EquipQualityCfgHelper.GetQualityCfg(data.Quality);
        ui.imgBg.SetColor(cfg.BgColor1);
    }
    private void m_onClickInfo()
    {
        switch (state)
        {
            case DetailWindowState.BlueprintBox:
                GameEntity.UICtrl.OpenWindow<UIBlueprintBoxDetailWindow>(win =>
                {
                    win.InitView(m_probabilityData.Quality);
                });
                break;
            case DetailWindowState.PetBox:
                GameEntity.UICtrl.OpenWindow<UIPetBoxGalleryWindow>(win =>
                {
                    win.InitView(m_probabilityData.Quality);
                });
                break;
            case DetailWindowState.Tactical:
                GameEntity.UICtrl.OpenWindow<UITacticalBoxGalleryWindow>(win =>
                {
                    win.InitView(m_probabilityData.Quality);
                });
                break;
        }
    }
    /// <summary>
    /// Only gear-piece rows respond; for other rows the icon button does nothing.
    /// </summary>
    private void onClickIcon()
    {
        if(m_probabilityData.IsGearPiece)
        {
            GameEntity.UICtrl.OpenWindow<UIGearPieceComposizeWindow>(win =>
            {
                win.InitView(m_probabilityData.Quality);
            });
        }
    }
}
