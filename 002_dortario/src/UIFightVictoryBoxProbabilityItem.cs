/*
 * Shows one quality line of a chest's odds. It sets a quality-specific background icon, the
 * probability followed by a percent sign, and the quality name with the blueprint count in the
 * quality's text and outline colours. It also applies the quality's background colour. The data is
 * kept so the info button can open the blueprint box detail window for that quality.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIFightVictoryBoxProbabilityItem : UIElement
{
	[UIViewBinding]
	uiUIFightVictoryBoxProbabilityItem ui;

	Text2DOutline m_txtQualityOutLine;
	BossBoxProbabilityData m_probabilityData;
	
	protected override async ETTask OnAwake()
	{
		// The outline is fetched only here and InitView uses it, so OnAwake must run before
		// InitView.
		m_txtQualityOutLine = ui.txtQualityAndNum.GetComponent<Text2DOutline>();

		ui.btnInfo.AddListener(m_onClickInfo);
	}
	
	protected override void OnDestroy()
	{
	}
	
	public void InitView(BossBoxProbabilityData data)
	{
		m_probabilityData = data;
		//背景图标
		string randombgPath = BlueprintCfgHelper.GetPrintRandomBgPath(data.Quality);
		ui.imgBlueprintIcon.SetSpritePath(randombgPath);
		//概率文本
		ui.txtProbability.SetText($"{data.Probability}%");
		//品质&文本
		string qualityName = EquipQualityCfgHelper.GetQualityName(data.Quality);
		Color txtColor = EquipQualityCfgHelper.GetQualityColor(data.Quality);
		Color outLineColor = EquipQualityCfgHelper.GetQualityOutlineColor(data.Quality);
		ui.txtQualityAndNum.SetText($"{qualityName}  x{data.BlueprintNum}");
		ui.txtQualityAndNum.color = txtColor;
		m_txtQualityOutLine.OutlineColor = outLineColor;
		//背景颜色
		Data_EquipQuality qualityCfg = EquipQualityCfgHelper.GetQualityCfg(data.Quality);
		ui.imgBg.SetColor(qualityCfg.BgColor1);
	}
		
	private void m_onClickInfo()
	{
		GameEntity.UICtrl.OpenWindow<UIBlueprintBoxDetailWindow>(win =>
		{
			win.InitView(m_probabilityData.Quality);
		});
	}
}
