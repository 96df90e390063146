/*
 * Lists birthday packs in a recycling circular scroll view. OnAwake sizes the list to
 * PackConfigCount, and RefreshView reorders packConfigIdList and asks the view to redraw. The view
 * calls CircularCallBack for each cell it shows, and the callback binds that cell to the config at
 * the matching sorted position.
 */
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
[ComponentMenu(typeof(UIElement))]
public class UIBirthdayOnePack : UIElement{
	[UIViewBinding]
	private uiUIBirthdayOnePack ui;
	
	/// <summary>
	/// Maps each recycled cell GameObject to its wrapper, so a cell is awakened once and afterwards
	/// only re-initialised.
	/// </summary>
	private readonly Dictionary<GameObject, UIBirthdayOnePackItem> packItemDict = new();
	
	private readonly List<int> packConfigIdList = BirthdayOneConfigHelper.GetAllPackConfigId();

    private UICircularScrollView scrollView;
    
    protected override async ET.ETTask OnAwake() {
        scrollView = ui.ScrollArea.GetComponent<UICircularScrollView>();
        // 一定要先InIt，不然直接RefI怎么unity会报错
        scrollView.Init(CircularCallBack);
        scrollView.ShowList(BirthdayOneConfigHelper.PackConfigCount, true);
        RefreshView();
    }

	protected override void OnDestroy() {
		packItemDict.Values.ToList().ForEach(x =>
		{
			x.Destroy();
		});
		packItemDict.Clear();
    }
	
	public void RefreshView()
	{
		// 更新顺序
		packConfigIdList.Sort((a, b) =>
		{
			var aConfig = BirthdayOneConfigHelper.GetPackConfigById(a);
			var bConfig = BirthdayOneConfigHelper.GetPackConfigById(b);
			bool aMax = aConfig.LimitNum > 0 && GameEntity.BirthdayOne.GetPackBuyCount(aConfig.Id) >= aConfig.LimitNum;
			bool bMax = bConfig.LimitNum > 0 && GameEntity.BirthdayOne.GetPackBuyCount(bConfig.Id) >= bConfig.LimitNum;
			// false sorts before true, so sold-out packs, such as LimitNum 3 with 3 bought, move
			// to the end; LimitNum 0 never counts as sold out.
			return aMax.CompareTo(bMax);
		});
		// 同步
		scrollView.UpdateList();
	}
	
    private void CircularCallBack(GameObject obj, int number)
    {
        ETAsyncToTaskWithParam(this, obj, number).Coroutine();
        async ET.ETTask ETAsyncToTaskWithParam(UIBirthdayOnePack self, GameObject obj, int number)
        {
            if (!packItemDict.TryGetValue(obj, out var item))
            {
                item = new UIBirthdayOnePackItem();
                await item.Awake(obj);
                packItemDict.Add(obj, item);
            }
            // number is 1-based: cell 1 reads packConfigIdList[0].
            item.InitView(BirthdayOneConfigHelper.GetPackConfigById(packConfigIdList[number - 1]));
        }
    }
}
