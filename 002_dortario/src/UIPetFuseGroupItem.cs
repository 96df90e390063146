/*
 * Scrollable grid of pets that can be fused, built on a recycling circular scroll view that calls
 * back for each visible cell. RefreshUI records the pet list and the two selected uids and redraws
 * the list. Each cell GameObject gets one UIPetCircularItem on first use, which is then reused as
 * the view recycles cells. Clicks don't change the selection here. They raise select or cancel
 * events, and the selection is only updated when the owner calls RefreshUI again.
 */
using Dortario.Framework;
using CircularScrollView;
using Dortario.PB;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 融合界面宠物选择列表
/// </summary>
public class UIPetFuseGroupItem : UIElement
{
	#region 交互
	[UIViewBinding]
	private uiUIPetFuseGroupItem ui;
	private UICircularScrollView circularScrollView;
	/// <summary>
	/// Keyed by the recycled cell object, so each cell is wrapped once however often it scrolls
	/// into view.
	/// </summary>
	private Dictionary<GameObject, UIPetCircularItem> petSlotGroup = new Dictionary<GameObject, UIPetCircularItem>();
	private List<int> canFusePets = new List<int>();
	/// <summary>
	/// -1 or any value of zero or less marks an empty selection slot.
	/// </summary>
	private int selectedPetOnlyId1 = -1;
	private int selectedPetOnlyId2 = -1;
	protected override async ET.ETTask OnAwake()
	{
		Init();
	}
	protected override void OnDestroy()
	{
		List<KeyValuePair<GameObject, UIPetCircularItem>> items = petSlotGroup.ToList();
		for (int i=0; i<items.Count; i++)
		{
			items[i].Value.Destroy();
		}
	}
	#endregion
	private void Init()
	{
		InitCircularScrollView();
	}
	/// <summary>
	/// Must run on awake before any RefreshUI, which uses circularScrollView. Cells are laid out
	/// vertically, 4 per row.
	/// </summary>
	private void InitCircularScrollView()
	{
		circularScrollView = ui.Slots.GetComponent<UICircularScrollView>();
		circularScrollView.m_Direction = EDirection.Vertical;
		circularScrollView.m_Row = 4;
		circularScrollView.m_Spacing = new Vector2(14.5f, -6f);
		circularScrollView.Init(OnUpdatePetSlotGroup);
	}
	public void RefreshUI(List<int> canFusePets, int selectedPetOnlyId1, int selectedPetOnlyId2, bool resetPetGroupPos = false)
	{
		// The list is kept by reference and read later by the cell callback, so it must keep the
		// count passed to ShowList.
		this.canFusePets = canFusePets;
		this.selectedPetOnlyId1 = selectedPetOnlyId1;
		this.selectedPetOnlyId2 = selectedPetOnlyId2;
		circularScrollView.ShowList(canFusePets.Count, resetPetGroupPos);
	}
	/// <summary>
	/// The scroll view's index starts at 1 here, so index 1 shows canFusePets[0].
	/// </summary>
	private void OnUpdatePetSlotGroup(GameObject cell, int index)
	{
		if (!petSlotGroup.TryGetValue(cell, out UIPetCircularItem item))
		{
			cell.transform.SetLocalPositionZ(0);
			item = new UIPetCircularItem();
			item.Awake(cell);
			item.Init(OnSlotBtnClick);
			petSlotGroup.Add(cell, item);
		}
		int petOnlyId = canFusePets[index-1];
		petSlotGroup[cell].RefreshUI(petOnlyId, IsSelected(petOnlyId));
		// This list never shows the mask or equipped label, whatever pet a recycled cell showed
		// before.
		petSlotGroup[cell].SetMaskState(false);
		petSlotGroup[cell].SetEquippedState(false);
		petSlotGroup[cell].ShowRedDot();
	}
	private bool IsSelected(int petOnlyId)
	{
		return petOnlyId == selectedPetOnlyId1 || petOnlyId == selectedPetOnlyId2;
	}
	private void UpdatePetCircularItemByPetOnlyId(int petOnlyId)
	{
		UIPetCircularItem item = GetPetCircularItemByPetOnlyId(petOnlyId);
		if(item != null) item.RefreshUI(petOnlyId, IsSelected(item.PetOnlyId));
	}
	/// <summary>
	/// Linear search over the wrapped cells. It returns null when no visible cell currently shows
	/// that uid.
	/// </summary>
	private UIPetCircularItem GetPetCircularItemByPetOnlyId(int petOnlyId)
	{
		foreach(var kv in petSlotGroup)
		{
			if (kv.Value.PetOnlyId == petOnlyId) return kv.Value;
		}
		return null;
	}
	#region 事件处理
	private void OnSlotBtnClick(int petOnlyId)
	{
		// During battle the pet in use can't be picked, so only a tip is shown.
		if(GameEntity.Battle.IsInBattle && petOnlyId == GameEntity.DataCtrl.Pet.UsingPetUid)
		{
			GameEntity.TipCtrl.Tip("Tips_45", time: 1f);
			return;
		}
		if(petOnlyId == selectedPetOnlyId1 || petOnlyId == selectedPetOnlyId2)
		{
			GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Pet_CancelResolvePet", petOnlyId));
		}
		else
		{
			// A new pet is offered only while at least one slot is still empty. With both slots
			// filled, the click is ignored.
			if(selectedPetOnlyId1 <= 0 || selectedPetOnlyId2 <= 0)
			{
				GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Pet_SelectResolvePet", petOnlyId));
			}
		}
	}
	#endregion
}
