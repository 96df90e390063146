/*
 * Runs the mail list window, a circular scroll view whose row count is the email module's current
 * visible mail. isAnyCanGet is read in OnAwake and read again on each Event_OnEmailStateChange,
 * which also redraws the list and the collect-all button. The view calls CircularCallBack for each
 * visible cell. Each cell gets a single UIEmailItem, kept in emailItems, and its row is filled
 * from MailData.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using Text = UnityEngine.UI.Text;
using System.Collections.Generic;
using Dortario.PB;

[UIWindowConfigBinding((int)UIWindowEnum.UIEmailWindow)]
public class UIEmailWindow : UIWindow
{
    [UIViewBinding]
    private uiUIEmailWindow ui;
    /// <summary>
    /// Re-queries the email module on every read, so Count and indexing both see the current list.
    /// </summary>
    private List<MailData> MailData => GameEntity.Email.GetAllShowEmailData();
    private bool isAnyCanGet;
    private Text2DOutline btnOutline;
    private List<UIEmailItem> itemScripts = new List<UIEmailItem>();
    private Dictionary<GameObject, UIEmailItem> emailItems = new Dictionary<GameObject, UIEmailItem>();
    /// <summary>
    /// Stores the latest index requested for each cell, kept apart from the item itself. This way a
    /// request that arrives while the cell is still loading is not lost.
    /// </summary>
    private Dictionary<GameObject, int> itemIndexes = new Dictionary<GameObject, int>();
    /// <summary>
    /// Holds cells whose UIEmailItem.Awake is still pending. Callbacks for these cells only record
    /// the index and then return.
    /// </summary>
    private HashSet<GameObject> loadingItems = new HashSet<GameObject>();
    private CircularScrollView.UICircularScrollView mainSV;
    
    #region 生命周期函数

    protected override async ETTask OnAwake()
    {
        ui.BtnDelete.AddListener(GameEntity.Email.DeleteAllCompleteEmail);
        ui.BtnGetAll.AddListener(TryGetAll);
        ui.closeBtn.AddListener(ToCloseWindow);
        isAnyCanGet = GameEntity.Email.IsAnyEmailCanGet();
        btnOutline = ui.BtnGetAll.transform.Find("#TextDelete").GetComponent<Text2DOutline>();
        mainSV = ui.ScrollRect.GetComponent<CircularScrollView.UICircularScrollView>();
        mainSV.Init(CircularCallBack);
    }

    protected override void OnDestroy()
    {
        foreach (var item in itemScripts)
        {
            item.Destroy();
        }
        itemScripts = null;
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        RefreshUI();
    }
    #endregion

    private void RefreshUI()
    {
        mainSV.ShowList(MailData.Count, true);
        RefreshBtn();
    }
    
    
    private void CircularCallBack(GameObject go, int index)
    {
        RefreshItem().Coroutine();

        async ETTask RefreshItem()
        {
            itemIndexes[go] = index;
            if (!emailItems.ContainsKey(go))
            {
                var each = new UIEmailItem();
                emailItems.Add(go,each);
                loadingItems.Add(go);
                await each.Awake(go);
                loadingItems.Remove(go);
            }
            else if (loadingItems.Contains(go))
            {
                return;
            }
            // The index recorded last wins. If a cell is asked for index 3 and then 5 while
            // loading, it shows MailData[4] once Awake finishes. The -1 converts the view's
            // 1-based index.
            RefreshPassItem(emailItems[go],itemIndexes[go]-1);
        }
    }
    
    private void RefreshPassItem(UIEmailItem item , int index)
    {
        item.ItemData = MailData[index];
    }
    
    #region 界面刷新

    /// <summary>
    /// 按钮显示刷新
    /// </summary>
    private void RefreshBtn()
    {
        // Gray styling only signals that nothing can be collected. TryGetAll still runs in that
        // case and shows a tip.
        if (isAnyCanGet)
        {
            UIHelper.ResetBtnAndText2DOutline( ui.BtnGetAll, new Text2DOutline[] { btnOutline }); 
        }
        else
        {
            UIHelper.SetBtnAndText2DOutlineGray( ui.BtnGetAll, new Text2DOutline[] { btnOutline }); 
        }
    }
    #endregion
    
    #region 点击事件
    private void TryGetAll()
    {
        if (isAnyCanGet)
        {
            // Rewards are collected first, and then the cached rewards are displayed.
            GameEntity.Email.GetAllUnReadEmail();
            GameEntity.Email.DisplayAllRewardCache();
        }
        else
        {
            GameEntity.TipCtrl.Tip("Tips_26", 600, 700);
        }
    }
    #endregion
    

    #region 本地事件
    [EventBinding("Event_OnEmailStateChange")]
    private void OnEmailStateChange(BaseEventArgs args) 
    {
        isAnyCanGet = GameEntity.Email.IsAnyEmailCanGet();
        RefreshUI();
    }
    #endregion
}
