/*
 * Shows one reward chest choice on the fight-victory screen. It reads the chest config by prop id,
 * then builds an ascending quality/probability list and a list of extra rewards. The player claims
 * the chest with either a plain button or an ad button. Child rows are pooled: a refresh reuses
 * existing rows, creates only the missing ones and hides the surplus. The owning window must call
 * InitView first, then read GetImgBgHeight and call SetImgBgHeight so that two items can share one
 * height.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIFightVictoryBoxItem : UIElement
{
	/// <summary>
	/// Passed unchanged to the event tracker and to the chest-open event; it stays -1 until
	/// InitView sets it.
	/// </summary>
	public int boxSource = -1; 
    private const float BG_BASE_HEIGHT = 350f;

	[UIViewBinding]
	uiUIFightVictoryBoxItem ui;

	Data_BlueprintBoxDetail m_blueprintBoxCfg;
	List<BossBoxProbabilityData> m_probabilityDataList = new ();
	List<UIFightVictoryBoxProbabilityItem> m_probabilityItemList = new List<UIFightVictoryBoxProbabilityItem>();
	List<UIFightVictoryBoxOtherRewardItem> m_otherRewardItemList = new List<UIFightVictoryBoxOtherRewardItem>();
	
	RectTransform m_rtran;
	/// <summary>
	/// Fitter on the background image. It is enabled while content is laid out and disabled once a
	/// fixed height is forced, so the two do not fight over the height.
	/// </summary>
	ContentSizeFitter m_imgBgcontentSizeFitter;

	protected override async ETTask OnAwake()
	{
		m_rtran = gameObject.GetComponent<RectTransform>();
		m_imgBgcontentSizeFitter = ui.imgBg_Image.GetComponent<ContentSizeFitter>();
		ui.btnGet_ButtonPress.AddListener(onClickGet);
		ui.btnAdGet_VideoButton.AddListener(onClickAdGet);
	}
	
	protected override void OnDestroy()
	{
	}

	int chestPropId;
	public async ETTask InitView(int propId, int source)
	{
		chestPropId = propId;
		boxSource = source;
		m_blueprintBoxCfg = GamePropCfgHelper.GetBlueprintChestCfgByPropId(propId);
		//概率数据
		m_probabilityDataList.Clear();
		// Qualitys, Probability and BlueprintNums are read in parallel by index, so the latter two
		// must be at least as long as Qualitys.
		for (int i = 0; i < m_blueprintBoxCfg.Qualitys.Length; i++)
		{
			BossBoxProbabilityData data = new BossBoxProbabilityData()
			{
				Quality =  m_blueprintBoxCfg.Qualitys[i],
				Probability = m_blueprintBoxCfg.Probability[i],
				BlueprintNum = m_blueprintBoxCfg.BlueprintNums[i]
			};
			m_probabilityDataList.Add(data);
		}
		//品质排序
		m_probabilityDataList.Sort((x, y) => x.Quality.CompareTo(y.Quality));

		ui.imgBoxIcon.SetSpritePath(m_blueprintBoxCfg.BoxIcon);
		//概率列表
		await updateProbabilityList();
		//其他奖励
		await updateOtherReward();
				
		// The background is rebuilt before the root so the root layout sees the new background
		// size, and GetImgBgHeight returns the content height right after this call.
		m_imgBgcontentSizeFitter.enabled = true;
		LayoutRebuilder.ForceRebuildLayoutImmediate(ui.imgBg_Image.rectTransform);
		LayoutRebuilder.ForceRebuildLayoutImmediate(m_rtran);
	}

	public void SetShowAdGetBtn(bool isShowAdGet)
	{
		ui.btnGet_ButtonPress.SetActive(!isShowAdGet);
		ui.btnAdGet_VideoButton.SetActive(isShowAdGet);
	}

	public float GetImgBgHeight()
	{
		return ui.imgBg_Image.rectTransform.rect.height;
	}

	public void SetImgBgHeight(float height)
	{
		// The fitter is turned off first; otherwise it would resize the background back to its
		// content on the next layout pass.
		m_imgBgcontentSizeFitter.enabled = false;
		ui.imgBg_Image.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
	}
	
	private async ETTask updateProbabilityList()
	{
		// Example: a first call with 3 qualities creates 3 rows; a later call with 2 reuses rows 0
		// and 1, and the loop below hides row 2.
		for (int i = 0; i < m_probabilityDataList.Count; i++)
		{
			if (i >= m_probabilityItemList.Count)
			{
				var item = await GameEntity.UICtrl.CreateElement<UIFightVictoryBoxProbabilityItem>(ui.tranProbabilityList.transform,
					"Assets/ResBundles/Prefabs/UI/Explore/FightVictory/UIFightVictoryBoxProbabilityItem.prefab",
					null);
				m_probabilityItemList.Add(item);
			}
			m_probabilityItemList[i].SetActivatedState(true);
			m_probabilityItemList[i].InitView(m_probabilityDataList[i]);
		}
		if (m_probabilityDataList.Count < m_probabilityItemList.Count)
		{
			for (int i = m_probabilityDataList.Count; i < m_probabilityItemList.Count; i++)
			{
				m_probabilityItemList[i].SetActivatedState(false);
			}
		}
		LayoutRebuilder.ForceRebuildLayoutImmediate(ui.tranProbabilityList.transform as RectTransform);
	}
	
	private async ETTask updateOtherReward()
	{
		(List<int> propIds, List<double> propNums) = GamePropCfgHelper.GetBlueprintChestRewardIdsAndNums(m_blueprintBoxCfg);
		if (propIds.Count == 0)
		{
			ui.tranOhterRewardList.SetActive(false);
		}
		else
		{
			ui.tranOhterRewardList.SetActive(true);
			List<(int id, double count)> idAndNumList = new List<(int id, double count)>();
			for (int i = 0; i < propIds.Count; i++)
			{
				idAndNumList.Add((propIds[i], propNums[i]));
				// Rows are created while the pairs are built, so the pool holds at least
				// propIds.Count rows before the sorted pairs are shown.
				if (i >= m_otherRewardItemList.Count)
				{
					var item = await GameEntity.UICtrl.CreateElement<UIFightVictoryBoxOtherRewardItem>(ui.tranOhterRewardList.transform,
						"Assets/ResBundles/Prefabs/UI/Explore/FightVictory/UIFightVictoryBoxOtherRewardItem.prefab",
						null);
					m_otherRewardItemList.Add(item);
				}
			}
			//排序
			idAndNumList.Sort((x, y) => GamePropCfgHelper.GetPropQuality(y.id).CompareTo(GamePropCfgHelper.GetPropQuality(x.id)));
			for (int i = 0; i < idAndNumList.Count; i++)
			{
				m_otherRewardItemList[i].SetActivatedState(true);
				BaseRewardItem item = BaseRewardItem.CreateByRewardId(idAndNumList[i].id, idAndNumList[i].count);
				m_otherRewardItemList[i].InitView(item);
			}
			if (propIds.Count < m_otherRewardItemList.Count)
			{
				for (int i = propIds.Count; i < m_otherRewardItemList.Count; i++)
				{
					m_otherRewardItemList[i].SetActivatedState(false);
				}
			}
		}
		// Runs in both branches so the hidden or refilled list has its new size before InitView
		// rebuilds the background.
		LayoutRebuilder.ForceRebuildLayoutImmediate(ui.tranOhterRewardList.transform as RectTransform);
	}
	
	void onClickGet()
	{
		// The second argument records the choice: 1 for the plain button, 2 for the ad button.
		// Both paths then grant the same single chest, fire the chest-open event and close the
		// whole window, so only one offered chest is claimed.
		GameEntity.EventTrackCtrl.Event_win_box_choose(boxSource, 1);
		GameEntity.BackpackCtrl.AddProps(chestPropId, 1);
		GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Blueprint_OpenBlueprintChest", chestPropId, 1, boxSource));
		GameEntity.UICtrl.CloseWindow<UIFightVictoryWindow>();
	}
	void onClickAdGetCB()
	{
		GameEntity.EventTrackCtrl.Event_win_box_choose(boxSource, 2);
		GameEntity.BackpackCtrl.AddProps(chestPropId, 1);
		GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Blueprint_OpenBlueprintChest", chestPropId, 1, boxSource));
		GameEntity.UICtrl.CloseWindow<UIFightVictoryWindow>();
	}
	
	void onClickAdGet()
	{
		onClickAdGetCB();
	}
}
