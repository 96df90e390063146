/*
 * One selected-pet slot in the fusion screen. The star element is created on awake. RefreshUI sets
 * the pet uid and click callback each time, hides the content for uids of zero or less, and
 * otherwise draws quality background, icon, stars and level. Clicking reports the current uid to
 * the callback given in the latest RefreshUI.
 */
using Dortario.Framework;
using Dortario.PB;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 融合界面选中的宠物
/// </summary>
public class UIPetFuseSelectedItem : UIElement
{
	#region 交互
	[UIViewBinding]
	private uiUIPetFuseSelectedItem ui;
	private UIStarsItem starsItem;
	private int petOnlyId;
	private Action<int> btnClickCallBack;
	protected override async ET.ETTask OnAwake()
	{
		ui.btn.onClick.AddListener(OnBtnClick);
		Init();
	}
	protected override void OnDestroy()
	{
		starsItem.Destroy();
	}
	#endregion
	private void Init()
	{
		starsItem = new UIStarsItem();
		starsItem.Awake(ui.UIStarsItem.gameObject);
	}
	/// <summary>
	/// The callback is replaced on every call, so a call without one disables clicks until the next
	/// refresh gives one.
	/// </summary>
	public void RefreshUI(int petOnlyId, Action<int> btnClickCallBack = null)
	{
		this.petOnlyId = petOnlyId;
		this.btnClickCallBack = btnClickCallBack;
		ui.PetItem.gameObject.SetActive(petOnlyId > 0);
		if (petOnlyId <= 0) return;
		Pet cfg = GameEntity.DataCtrl.Pet.GetPetByUid(petOnlyId);
		Data_EquipQuality qualityCfg = EquipQualityCfgHelper.GetQualityCfg(cfg.Quality);
		Data_Pet petCfg = PetCfgHelper.GetPetCfg(cfg.Id);
		// The quality config is read before this check, but nothing is drawn for a pet with no
		// config, so the previous pet's visuals stay.
		if (petCfg == null) return;
		ui.QualityBg.SetSpritePath(qualityCfg.BgPath);
		ui.Icon.SetSpritePath(petCfg.IconPath());
		starsItem.SetStar(qualityCfg.StarNum);
		int level = cfg.Level;
		ui.Level.SetText($"{level}级");
	}
	#region 事件处理
	private void OnBtnClick()
	{
		btnClickCallBack?.Invoke(petOnlyId);
	}
	#endregion
}
/// <summary>
/// The button sits at the root, so the whole slot, pet content included, is clickable.
/// </summary>
public class uiUIPetFuseSelectedItem : MonoBehaviour
{
	public UnityEngine.UI.Button btn;
	public UnityEngine.RectTransform PetItem;
	public UnityEngine.UI.Image QualityBg;
	public UnityEngine.UI.Image Icon;
	public UnityEngine.UI.HorizontalLayoutGroup UIStarsItem;
	public UnityEngine.UI.Image Star;
	public MyText Level;

	private void Awake()
	{
		btn = this.transform.Find("btn").GetComponent<UnityEngine.UI.Button>();
		PetItem = this.transform.Find("btn/PetItem").GetComponent<UnityEngine.RectTransform>();
		QualityBg = this.transform.Find("btn/PetItem/QualityBg").GetComponent<UnityEngine.UI.Image>();
		Icon = this.transform.Find("btn/PetItem/Icon").GetComponent<UnityEngine.UI.Image>();
		UIStarsItem = this.transform.Find("btn/PetItem/UIStarsItem").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
		Star = this.transform.Find("btn/PetItem/UIStarsItem/Star").GetComponent<UnityEngine.UI.Image>();
		Level = this.transform.Find("btn/PetItem/Level").GetComponent<MyText>();
	}
}
