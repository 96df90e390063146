/*
 * Lists all Thanksgiving packs in a circular scroll view, with packs that are still buyable first.
 * The scroll view calls updatePackItemList for each visible row GameObject. A
 * UIThanksgivingPackItem is awakened once per GameObject, cached in m_packItemDic, and
 * reinitialised with the pack at that row. InitView needs OnAwake to have set up the scroll view
 * first, and OnDestroy destroys every cached row.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

using ET;
using CircularScrollView;

public class UIThanksgivingPackWindow : UIElement
{
	#region UI Components

	[UIViewBinding]
	private uiUIThanksgivingPackWindow ui;

    #endregion

    private UICircularScrollView m_cirPackList;

    //-------------------------------------------------------------------------------

    protected override async ETTask OnAwake()
	{
        m_cirPackList = ui.sclvPackList.GetComponent<UICircularScrollView>();
        m_cirPackList.Init( updatePackItemList );
    }
    //-------------------------------------------------------------------------------

    protected override void OnDestroy()
	{
        m_packItemDic.Values.ToList().ForEach( x => x.Destroy() );
        m_packItemDic.Clear();
	}
	//-------------------------------------------------------------------------------

    public void InitView()
    {
        //未完成的排前，已完成的排后
        this.m_packItemDataList = ThanksgivingCfgHelper.GetAllPackCfgList()
            .OrderBy( cfg =>
            {
                int buyCount = GameEntity.DataCtrl.Thanksgiving.GetPackBuyCount( cfg.Id );
                int limit = ThanksgivingCfgHelper.GetPackLimitNum( cfg.Id );
                // OrderBy is stable and false sorts before true, so packs that have reached their
                // limit move to the end and each group keeps config order; a limit of 0 never
                // counts as sold out.
                return limit > 0 && buyCount >= limit;
            } ).ToList();

        m_cirPackList.ShowList( m_packItemDataList.Count, true );
    }
    //-------------------------------------------------------------------------------

    /// <summary>
    /// Item初始化
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="index">角标从1开始</param>
    private void updatePackItemList( GameObject obj, int index )
    {
        initPackItem( obj, index ).Coroutine();
    }

    private async ETTask initPackItem( GameObject obj, int index )
    {
        var item = await GetOrCreateItem( obj );
        // The scroll view passes 1-based indices, so row 1 shows the first pack.
        item.InitView( m_packItemDataList[index - 1] );
    }
    //-------------------------------------------------------------------------------

    /// <summary>
    /// 创建Item view
    /// </summary>
    private async ETTask<UIThanksgivingPackItem> GetOrCreateItem( GameObject obj )
    {
        // Rows are keyed by GameObject because the scroll view recycles the same objects as the
        // list scrolls.
        if( m_packItemDic.TryGetValue(obj, out UIThanksgivingPackItem item) )
        {
            return item;
        }

        item = new UIThanksgivingPackItem();
        await item.Awake( obj );
        m_packItemDic.Add( obj, item );
        return item;
    }
    //-------------------------------------------------------------------------------

    private Dictionary<GameObject, UIThanksgivingPackItem> m_packItemDic = new Dictionary<GameObject, UIThanksgivingPackItem>();
    private List<Data_ThanksgivingPack> m_packItemDataList = new List<Data_ThanksgivingPack>();
}
