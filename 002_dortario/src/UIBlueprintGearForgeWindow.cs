/*
 * Presents newly forged gear: name, icon, quality styling, level, the blueprint experience gained,
 * and affix rows sorted under an income row. InitView needs OnAwake to have run, since it uses the
 * outline component cached there. It caches the gear for the affix refresh and for the dress
 * button. Closing runs the caller's callback and plays an experience fly animation. The dress
 * button either sends the player to the gear bag and highlights the slot, or, when opened from the
 * auto flow, dresses the gear at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;

using Dortario.Framework;

using Dortario.PB;

using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIBlueprintGearForgeWindow)]
public class UIBlueprintGearForgeWindow:UIWindow
{
	[UIViewBinding] private uiUIBlueprintGearForgeWindow ui;
	
	//描边
	private Text2DOutline qualityNameOutline;
	private List<UIBlueprintGearForgeAffixItem> affixItems=new List<UIBlueprintGearForgeAffixItem>();
	/// <summary>
	/// Set only after the gear config is found, so a failed lookup keeps the previous gear.
	/// </summary>
	private GearInfo cachedGearInfo;
	private Action OnCloseWindow;
	/// <summary>
	/// Chooses which branch BtnDress takes.
	/// </summary>
	private bool isFromAuto = false;

	protected override async ETTask OnAwake()
	{
		qualityNameOutline = ui.QualityName.GetComponent<Text2DOutline>();
		ui.ConfirmBtn.AddListener(ToCloseWindow);
		ui.DressBtn.AddListener(BtnDress);
	}

	protected override void OnDestroy()
	{
		affixItems.ForEach(d => d.Destroy());
	}

	/// <summary>
	/// Every close, from the confirm button or from BtnDress, runs the callback and the fly
	/// animation with a fixed amount of 10.
	/// </summary>
	public override void ToCloseWindow()
	{
		base.ToCloseWindow();
		OnCloseWindow?.Invoke();
		string imagePath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Icon_Exp2.png";
		GameEntity.FlyAnim.PlayImgFlyWithTargetEnum(imagePath, Vector3.zero, AnimTargetEnum.BuildGearExp, 10);
	}

	public void InitView(GearInfo gearInfo, bool isFromAuto = false, Action onCloseWindow = null)
	{
		this.isFromAuto = isFromAuto;
		this.OnCloseWindow = onCloseWindow;
		var gearCfg = BlueprintCfgHelper.GetGearCfg(gearInfo.GearId);
		// An unknown gear id returns before anything is cached or shown, so the window keeps its
		// earlier content.
		if (gearCfg == null)
		{
			return;
		}

		cachedGearInfo = gearInfo;
		//装备质量配置
		var qualityCfg = EquipQualityCfgHelper.GetQualityCfg(gearInfo.Quality);
		//设置头部文本
		ui.GearName.SetText(gearCfg.Name());
		ui.GearIcon.SetSpritePath(gearCfg.IconPath());
		ui.QualityName.SetTextID(qualityCfg.Name);
		//Text颜色
		ui.QualityName.SetColor(qualityCfg.NameColor);
		qualityNameOutline.OutlineColor = qualityCfg.OutlineColor;
		ui.Level.SetText($"Lv.{cachedGearInfo.Lv}");
		
		// The experience comes from the blueprint that built the gear, not from the gear itself.
		var exp = BlueprintCfgHelper.GetPrintExpGetWhenBuild(gearInfo.BuildFromPrintId);
		ui.txtAddExp.SetText($"+{exp}");
		//是否比当前穿戴的装备好
		var isHigherGear = BlueprintCfgHelper.IsGearIncomeHigherThanDressed(gearInfo);
		if (isHigherGear)
		{
			ui.DressBtn.SetActive(true);
			//推荐装备
			ui.Recommend.gameObject.SetActive(true);
			ui.TxtIsHigherDressed.SetTextID("Tips_34");
			ui.TxtIsHigherDressed.color = ColorUtils.HexToColor("85FF4F");
		}
		else
		{
			ui.DressBtn.SetActive(false);
			ui.Recommend.gameObject.SetActive(false);
			ui.TxtIsHigherDressed.SetTextID("Tips_35");
			ui.TxtIsHigherDressed.color = ColorUtils.HexToColor("FF5050");
		}
		
		// Not awaited, so InitView can return while the affix rows are still being created.
		UpdateAffixs();
		
		// 关于新手引导特殊数据的处理
		if (GameEntity.GuideCtrl.IsInGuide(GuideGroupEnum.Print))
		{
			SetGuideData(gearInfo);
		}
	}

    private async ETTask UpdateAffixs()
    {
        //词条排序，按稀有度逆序显示
        var affixList = cachedGearInfo.Affixes.ToList(); //数据顺序本就有序，怕读表乱序加的保险
        // Sorts by affix quality, highest first: qualities 1, 3, 2 show as 3, 2, 1. List.Sort is
        // not stable, so affixes of equal quality may swap places.
        affixList.Sort((x, y) =>
        {
            var xAffixQ = BlueprintCfgHelper.GetAffixQuality(x);
            var yAffixQ = BlueprintCfgHelper.GetAffixQuality(y);
            //逆序
            var result = yAffixQ.CompareTo(xAffixQ);
            return result;
        });
        //不足的实例化一个弹性buffer
        int needInstantiateCount = affixList.Count - this.affixItems.Count+1;
        for (int i = 0; i < needInstantiateCount; i++)
        {
            var gearAffixItem = await GameEntity.UICtrl.CreateElement<UIBlueprintGearForgeAffixItem>(ui.Content.transform, "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBlueprintGearForgeAffixItem.prefab");
            this.affixItems.Add(gearAffixItem);
        }

        for (int i = 0; i < this.affixItems.Count; i++)
        {
            // Rows beyond the affix count plus one are hidden, so they can be reused.
            affixItems[i].gameObject.SetActive(i<affixList.Count+1);
            if (i < affixList.Count+1)
            {
                if (i == 0)
                {
                    this.affixItems[i].InitView(cachedGearInfo);
                }
                else
                {
                    // i - 1 because row 0 holds the income row rather than an affix.
                    this.affixItems[i].InitView(cachedGearInfo.Quality, affixList[i-1]);
                }
            }
        }
    }

	private void BtnDress()
	{
		//穿戴装备请求，成功后父窗口强化也一并关掉
		ToCloseWindow();
		
		if (!isFromAuto)
		{
			//关闭蓝图制作界面
			GameEntity.UICtrl.CloseWindow<UIBuildGearWindow>();
			//打开装备穿戴界面，上方页签切换到背包
			if (GameEntity.MainTab.CurrentTab == MainTabEnum.GearBag)
			{
				GameEntity.UICtrl.GetOpenWindow<UIGearWindow>().SetBagTab(BagSelectTab.All);
			}
			else
			{
				GameEntity.MainTab.SetTab(MainTabEnum.GearBag);
			}
			//在装备穿戴格子闪一闪
			GameEntity.Blueprint.ShineGearAndSlot(BlueprintCfgHelper.GetSlotIdByGearId(cachedGearInfo.GearId));
		}
		else
		{
			// The auto flow dresses the gear directly by its unique id, without changing windows.
			GameEntity.Blueprint.DressGear(cachedGearInfo.UniqueId);
		}
	}

	#region 和新手引导相关

	private void SetGuideData(GearInfo gearInfo)
	{
		GuideTempData.gearInfo = gearInfo;
	}

	#endregion
	
}
