/*
 * Lists the holiday packs in a recycling scroll view. OnAwake binds the row callback, shows
 * PackConfigCount rows and then sorts. RefreshView reorders the shared id list and asks the view
 * to redraw. Each recycled row GameObject gets one UIMothersDayPackItem, created on first use and
 * kept in a dictionary until OnDestroy destroys them all.
 */
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIMothersDayPack : UIElement {
	[UIViewBinding]
	private uiUIMothersDayPack ui;

	private readonly Dictionary<GameObject, UIMothersDayPackItem>
		packItemDict = new Dictionary<GameObject, UIMothersDayPackItem>();
	private readonly List<int> packConfigIdList = MothersDayConfigHelper.GetAllPackConfigId();
	private UICircularScrollView scrollView;
	
	protected override async ETTask OnAwake() {
		scrollView = ui.ScrollArea.GetComponent<UICircularScrollView>();
		scrollView.Init(CircularCallBack);
		scrollView.ShowList(MothersDayConfigHelper.PackConfigCount, true);
		RefreshView();
	}

	protected override void OnDestroy() {
		packItemDict.Values.ToList().ForEach(x => x.Destroy());
		packItemDict.Clear();
	}

	public void RefreshView() {
		// false sorts before true, so sold-out packs sink to the end. A pack counts as sold out
		// only when LimitNum is above 0 and its buy count has reached LimitNum, so a LimitNum of 0
		// never sells out.
		packConfigIdList.Sort((a, b) => {
			Data_MothersDayPack configA = MothersDayConfigHelper.GetPackConfigById(a);
			Data_MothersDayPack configB = MothersDayConfigHelper.GetPackConfigById(b);
			bool aBoughtAll = configA.LimitNum > 0 && GameEntity.MothersDay.GetPackBuyCount(configA.Id) >= configA.LimitNum;
			bool bBoughtAll = configB.LimitNum > 0 && GameEntity.MothersDay.GetPackBuyCount(configB.Id) >= configB.LimitNum;
			return aBoughtAll.CompareTo(bBoughtAll);
		});
		scrollView.UpdateList();
	}


	/// <summary>
	/// The scroll view calls this each time it shows a row object for a row. The async work runs
	/// detached through Coroutine().
	/// </summary>
	private void CircularCallBack(GameObject obj, int number) {
		async ETTask InitItem() {
			if (!packItemDict.TryGetValue(obj, out UIMothersDayPackItem item)) {
				item = new UIMothersDayPackItem();
				await item.Awake(obj);
				packItemDict.Add(obj, item);
			}

			// number is 1-based, so row 1 reads packConfigIdList[0].
			item.InitView(MothersDayConfigHelper.GetPackConfigById(packConfigIdList[number - 1]));
		}

		InitItem().Coroutine();
	}
}
