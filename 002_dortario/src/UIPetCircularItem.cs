/*
 * One pet cell used in grid and scroll lists. It shows quality background, icon, stars, level and
 * a selected frame, and it can show a mask, an equipped label and a red dot. RefreshUI records the
 * pet uid and fills the cell, or hides the pet content for uids of zero or less. The other setters
 * act on that recorded uid or on plain flags. Clicking the quality background passes the recorded
 * uid to the callback given in Init. That way one recycled cell can report whichever pet it shows
 * now.
 */
using Dortario.Framework;
using Dortario.PB;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 圆形布局中的宠物组件
/// </summary>
public class UIPetCircularItem : UIElement
{
	#region 属性包装器
	/// <summary>
	/// Holds the uid from the last RefreshUI and is read by clicks, red-dot and equipped checks,
	/// and lookups by the list owner. Values of zero or less mean an empty cell.
	/// </summary>
	public int PetOnlyId { get; private set; }
	#endregion

	#region 交互
	[UIViewBinding]
	private uiUIPetCircularItem ui;
	private UIStarsItem starItem;
	protected override async ET.ETTask OnAwake()
	{
		ui.QualityBg.onClick.AddListener(OnBtnClick);
	}
	protected override void OnDestroy()
	{
		// The star element is made only on the first refresh that shows a pet, so it can still be
		// null here.
		if(starItem!=null) starItem.Destroy();
	}
	private Action<int> btnClickCallBack;
	public void Init(Action<int> btnClickCallBack)
	{
		this.btnClickCallBack = btnClickCallBack;
	}
	#endregion

	#region 界面刷新
	/// <summary>
	/// The uid is stored before the early return, so an empty cell also reports its id on click.
	/// </summary>
	public void RefreshUI(int petOnlyId, bool isSelected)
	{
		PetOnlyId = petOnlyId;
		PetDataService petDataService = GameEntity.DataCtrl.Pet;
		ui.PetItem.gameObject.SetActive(petOnlyId > 0);
		if (petOnlyId <= 0) return;
		Pet cfg = petDataService.GetPetByUid(PetOnlyId);
		Data_Pet petCfg = PetCfgHelper.GetPetCfg(cfg.Id);
		if (petCfg == null)
		{
			Debug.LogError($"不存在id为{cfg.Id}的宠物配置");
			return;
		}
		Data_EquipQuality qualityCfg = EquipQualityCfgHelper.GetQualityCfg(cfg.Quality);
		ui.QualityBg.image.SetSpritePath(qualityCfg.BgPath);
		ui.Icon.SetSpritePath(petCfg.IconPath());
		// The star element is created lazily and once, then reused on later refreshes of the same
		// cell.
		if (starItem == null)
		{
			starItem = new UIStarsItem();
			starItem.Awake(ui.UIStarsItem.gameObject);
		}
		starItem.SetStar(qualityCfg.StarNum);
		ui.Level.SetText($"Lv.{cfg.Level}");
		ui.Selected_Image.gameObject.SetActive(isSelected);
	}
	/// <summary>
	/// The mask and the equipped label always show together, and only when this cell's pet is the
	/// one in use.
	/// </summary>
	public void SetMaskAndEquippedStateByCurrUsingPet()
	{
		bool isUsingPet = GameEntity.DataCtrl.Pet.PetIsUsing(PetOnlyId);
		ui.Mask.gameObject.SetActive(isUsingPet);
		ui.Equipped.gameObject.SetActive(isUsingPet);
	}
	public void ShowRedDot()
	{
		// Ids of zero or less skip the lookup, matching the empty cell in RefreshUI.
		if (PetOnlyId <= 0)
		{
			ui.RedDot.gameObject.SetActive(false);
			return;
		}
		PetDataService dataService = GameEntity.DataCtrl.Pet;
		Pet pet = dataService.GetPetByUid(PetOnlyId);
		// When no pet is in use, every real pet gets the dot.
		if (!dataService.IsUsingPet)
		{
			ui.RedDot.gameObject.SetActive(true);
			return;
		}
		int usingPetUid = dataService.UsingPetUid;
		Pet usingPet = dataService.GetPetByUid(usingPetUid);
		// Otherwise the dot shows only when this pet's quality value is strictly higher than the
		// in-use pet's. For example, 3 against 2 shows it and 2 against 2 hides it.
		ui.RedDot.gameObject.SetActive((int)pet.Quality > (int)usingPet.Quality);
	}
	public void SetMaskState(bool state)
	{
		ui.Mask.gameObject.SetActive(state);
	}
	public void SetEquippedState(bool state)
	{
		ui.Equipped.gameObject.SetActive(state);
	}
	#endregion

	#region 事件处理
	/// <summary>
	/// With no callback set through Init, a click does nothing.
	/// </summary>
	private void OnBtnClick()
	{
		btnClickCallBack?.Invoke(PetOnlyId);
	}
	#endregion
}
/// <summary>
/// Binds the cell's controls. Selected gives both an Image and a UIOutline from the same object.
/// </summary>
public class uiUIPetCircularItem : MonoBehaviour
{
	public UnityEngine.RectTransform PetItem;
	public UnityEngine.UI.Button QualityBg;
	public UnityEngine.UI.Image Icon;
	public UnityEngine.UI.HorizontalLayoutGroup UIStarsItem;
	public UnityEngine.UI.Image Star;
	public MyText Level;
	public UnityEngine.UI.Button Mask;
	public UnityEngine.UI.Image Selected_Image;
	public UIOutline Selected_UIOutline;
	public UnityEngine.UI.Image RedDot;
	public MyText Equipped;

	private void Awake()
	{
		PetItem = this.transform.Find("PetItem").GetComponent<UnityEngine.RectTransform>();
		QualityBg = this.transform.Find("PetItem/QualityBg").GetComponent<UnityEngine.UI.Button>();
		Icon = this.transform.Find("PetItem/Icon").GetComponent<UnityEngine.UI.Image>();
		UIStarsItem = this.transform.Find("PetItem/UIStarsItem").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
		Star = this.transform.Find("PetItem/UIStarsItem/Star").GetComponent<UnityEngine.UI.Image>();
		Level = this.transform.Find("PetItem/Level").GetComponent<MyText>();
		Mask = this.transform.Find("PetItem/Mask").GetComponent<UnityEngine.UI.Button>();
		Selected_Image = this.transform.Find("PetItem/Selected").GetComponent<UnityEngine.UI.Image>();
		Selected_UIOutline = this.transform.Find("PetItem/Selected").GetComponent<UIOutline>();
		RedDot = this.transform.Find("PetItem/RedDot").GetComponent<UnityEngine.UI.Image>();
		Equipped = this.transform.Find("PetItem/Equipped").GetComponent<MyText>();
	}
}
