/*
 * Lists all Hallowmas gift packs in a circular scroll view and moves packs whose buy limit is
 * reached to the end. InitView sorts the configs and sets the row count. The scroll view then
 * calls updatePackItemList for each row GameObject, which lazily creates a UIHallowmasPackItem for
 * that object, caches it and binds the pack config. OnDestroy destroys every cached item.
 */
namespace Dortario.Package.UI
{
	using System.Collections.Generic;
	using System.Linq;
	using CircularScrollView;
	using ET;
	using UnityEngine;
	using UnityEngine.UI;

	public class UIHallowmasPackWindow : UIElement
	{
		#region 通用方法
		[UIViewBinding]
		private uiUIHallowmasPackWindow ui;
		#endregion


		private UICircularScrollView m_cirPackList;
		private Dictionary<GameObject, UIHallowmasPackItem> m_packItemDic = new Dictionary<GameObject, UIHallowmasPackItem>();
		private List<Data_HallowmasPack> m_packItemDataList = new List<Data_HallowmasPack>();


		#region 生命周期
		protected override async ETTask OnAwake()
		{
			#region 初始化控件
			
			m_cirPackList = ui.sclvPackList.GetComponent<UICircularScrollView>();
			m_cirPackList.Init(updatePackItemList);
			#endregion
		}
		
		
		protected override void OnDestroy()
		{
			m_packItemDic.Values.ToList().ForEach(x => x.Destroy());
			m_packItemDic.Clear();
		}
		#endregion


		public void InitView()
		{
			// 筛选出所有限购为0的，排到最后面
			m_packItemDataList = HallowmasCfgHelper.GetAllPackCfgList().OrderBy(cfg =>
			{
				var buyCount = GameEntity.DataCtrl.Hallowmas.GetPackBuyCount(cfg.Id);
				var limiteCount = HallowmasCfgHelper.GetPackLimitNum(cfg.Id);
				// OrderBy puts false before true and keeps config order within each group, so
				// packs that can still be bought come first, in their original order.
				return buyCount >= limiteCount;
			}).ToList();

			// 刷新显示
			m_cirPackList.ShowList(m_packItemDataList.Count);
		}
		
		private void updatePackItemList(GameObject obj, int index)
		{
			async ETTask updateItem()
			{
				// The cache is keyed by GameObject, so a row object seen again reuses its
				// component and only gets the new config.
				if (!m_packItemDic.TryGetValue(obj, out UIHallowmasPackItem comp))
				{
					comp = new UIHallowmasPackItem();
					await comp.Awake(obj);
					m_packItemDic.Add(obj, comp);
				}
				// The index is used as 1-based: index 1 binds the first pack in the sorted list.
				comp.InitView(m_packItemDataList[index - 1]);
			}

			updateItem().Coroutine();
		}
	}
	
	
	public class uiUIHallowmasPackWindow : MonoBehaviour
	{
		// 循环滚动条
		public ScrollRect sclvPackList;
		private void Awake()
		{
			this.sclvPackList = this.transform.Find("window/body/#RectTrans_PackList/sclvPackList").GetComponent<ScrollRect>();
		}
	}
}
