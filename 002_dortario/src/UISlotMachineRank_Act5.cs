/*
 * Ranking window for slot machine activity 5. Showing it fills the finish-reward panel, starts
 * building pooled rank rows without waiting, writes the countdown and scrolls the dynamicTop
 * material's texture. It also shifts the content's top edge for the screen ratio and starts two
 * repeating timers. Each timer tick picks one random row that is not yet playing its zombie
 * animation. Three timer keys are registered during InitView and all three are removed in
 * OnBeforeHide. OnDestroy releases the panel and the rows and drops both references.
 */
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 老虎机活动5排行榜
/// </summary>
[UIWindowConfigBinding((int) UIWindowEnum.UISlotMachineRank_Act5)]
public class UISlotMachineRank_Act5 : UIWindow
{
    [UIViewBinding] private uiUISlotMachineRank_Act5 ui;
    private UISlotMachineFinishRankReward            uiSlotMachineFinishRankReward = new UISlotMachineFinishRankReward();

    protected override async ETTask OnAwake()
    {
        ui.btnColse.AddListener(ToCloseWindow);
        // Started without awaiting; the panel is bound to a child under contentNode found by path.
        uiSlotMachineFinishRankReward.Awake(ui.transform.Find("contentNode/#topContent/#UISlotMachineFinishRankReward#").gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        uiSlotMachineFinishRankReward.Destroy();
        uiSlotMachineFinishRankReward = null;
        itemList.ForEach(x => x.Destroy());
        itemList.Clear();
        itemList = null;
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // InitView is synchronous here; only the row creation inside it keeps running after this
        // returns.
        InitView();
    }

    protected override async ETTask OnBeforeHide()
    {
        // Removes every key registered in InitView, so neither the texture scroll nor the zombie
        // picks continue while hidden.
        GameEntity.TimerCtrl.RemoveTimerByKey(UISlotMachineRank_Act5TimerKey);
        GameEntity.TimerCtrl.RemoveTimerByKey(UISlotMachineRank_Act5Delay3TimerKey);
        GameEntity.TimerCtrl.RemoveTimerByKey(UISlotMachineRank_Act5Delay5TimerKey);
        
        itemList.ForEach(x => x.OnHide());
    }
        
    #region 排行榜数据
    private List<UISlotMachineRankItem_Act5> itemList = new List<UISlotMachineRankItem_Act5>();

    private string UISlotMachineRank_Act5TimerKey = "UISlotMachineRank_Act5TimerKey";
    private string UISlotMachineRank_Act5Delay3TimerKey = "UISlotMachineRank_Act5Delay3TimerKey";
    private string UISlotMachineRank_Act5Delay5TimerKey = "UISlotMachineRank_Act5Delay5TimerKey";

    /// <summary>
    /// 老虎机活动5排行榜
    /// </summary>
    private void InitView()
    {
        uiSlotMachineFinishRankReward.InitView(ToCloseWindow);

        // Not awaited, so the countdown, texture scroll, layout and zombie timers all start while
        // rows may still be loading, and CreateZombie can see an empty or partial itemList.
        CreateItem().Coroutine();
        OnRankCountDown();

        PlayAnimOnInt();
        AdjustUIForResolution();
        AddCreateZombieTimer();
    }

    private void PlayAnimOnInt()
    {
        // The material reference is captured once, and each callback shifts its texture offset by
        // 0.02 horizontally, so the banner keeps scrolling while the key stays registered.
        var mat = ui.dynamicTop.material;
        GameEntity.TimerCtrl.AddUpdate(UISlotMachineRank_Act5TimerKey, () =>
        {
            mat.mainTextureOffset += new Vector2(0.02f, 0);
        });
    }

    /// <summary>
    /// 老虎机活动5排行奖励创建
    /// </summary>
    private async ETTask CreateItem()
    {
        //排序是打乱的
        var sortList = SlotMachinecfgHelper.RankDisorder();

        var count = sortList.Count;

        if (count > itemList.Count)
        {
            var createCount = count - itemList.Count; //需要创建的数目
            // Only the shortfall is created; for example, 8 ranks with 5 pooled rows adds 3 rows,
            // and a second show with the same count adds none.
            await CreateQuickBuyItems(createCount);
        }

        //设置激活状态
        for (var i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            if (i < count)
            {
                // Row i shows entry i of the shuffled rank list, replacing what a previous show
                // set.
                item.InitView(sortList[i]);

                item.SetActivatedState(true);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }

    private async ETTask CreateQuickBuyItems(int needCount)
    {
        for (var i = 0; i < needCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UISlotMachineRankItem_Act5>(ui.content.transform,
                "Assets/ResBundles/Prefabs/UI/SlotMachine/Act5/UISlotMachineRankItem_Act5.prefab");

            itemList.Add(item);
        }
    }

    /// <summary>
    /// 添加僵尸创建定时器
    /// </summary>
    private void AddCreateZombieTimer()
    {
        // Two timers under separate keys, with intervals 3 and 5, both call CreateZombie and pass
        // -1 as the repeat count; OnBeforeHide removes both keys.
        GameEntity.TimerCtrl.AddTimer(UISlotMachineRank_Act5Delay3TimerKey, 3, -1, CreateZombie);
        GameEntity.TimerCtrl.AddTimer(UISlotMachineRank_Act5Delay5TimerKey, 5, -1, CreateZombie);
    }

    private void CreateZombie()
    {
        // Scans all of itemList, so rows that CreateItem deactivated can also be collected if
        // their IsZombieAnim is false.
        List<UISlotMachineRankItem_Act5> noZomibeList = new List<UISlotMachineRankItem_Act5>();
        for (int i = 0; i < itemList.Count; i++)
        {
            if (!itemList[i].IsZombieAnim)
            {
                noZomibeList.Add(itemList[i]);
            }
        }

        // Returns without effect when every row is already animating or no rows exist yet, so a
        // tick that arrives before CreateItem finishes does nothing.
        if (noZomibeList.Count == 0)
        {
            return;
        }
        
        //随机第一人
        noZomibeList.GetRandomInList().PlayZombieAnim();
    }

    private void AdjustUIForResolution()
    {
        float targetAspect = 2.1666667f;//最大比例
        float deviceAspect = (float)Screen.height / Screen.width;
        float minY = -160f;
        float maxY = 0f;
        float minAspect = 0.82f;
        float maxAspect = 1.0f;
        // Same mapping as activity 1: a device ratio of 2.1666667 gives 0, about 2.0 gives roughly
        // -148, and 1.5 or below gives -160.
        float newOffsetMaxY = (Mathf.Clamp(maxAspect - Mathf.Abs(targetAspect - deviceAspect), minAspect, maxAspect) - minAspect) / (maxAspect - minAspect) * (maxY - minY) + minY;

        ui.contentNode.offsetMax = new Vector2(0f, newOffsetMaxY);
    }

    [EventBinding("Event_OnSlotMachineRank_CountDown")]
    private void OnRankCountDown(BaseEventArgs args = null)
    {
        // The default null args allow the first direct call from InitView; later calls come from
        // the countdown event.
        ui.duringTimeTxt.SetTextID("BattlePass_2",TimeFormatUtils.ToClockString(GameEntity.DataCtrl.SlotMachine.GetRankSecond()));
    }

    #endregion
}

public class uiUISlotMachineRank_Act5 : MonoBehaviour
{
    public RectTransform contentNode;
    public ButtonPress btnColse;
    public MyText duringTimeTxt;
    public MyText currencyTxt1;
    public MyText currencyTxt2;
    public Image dynamicTop;
    public Image buffIcon;
    public ScrollRect scrollView;
    public VerticalLayoutGroup content;

    private void Awake()
    {
        // Paths must match the prefab under contentNode; a missing child makes Find return null
        // and the GetComponent call throw.
        contentNode = transform.Find("contentNode").GetComponent<RectTransform>();
        btnColse = transform.Find("contentNode/#topContent/btnColse").GetComponent<ButtonPress>();
        duringTimeTxt = transform.Find("contentNode/#topContent/#/duringTimeTxt").GetComponent<MyText>();
        currencyTxt1 = transform.Find("contentNode/#topContent/#/lineHor/currencyTxt1").GetComponent<MyText>();
        currencyTxt2 = transform.Find("contentNode/#topContent/#/lineHor1/currencyTxt2").GetComponent<MyText>();
        dynamicTop = transform.Find("contentNode/#topContent/#/dynamicTop").GetComponent<Image>();
        buffIcon = transform.Find("contentNode/#topContent/#/dynamicTop/buffIcon").GetComponent<Image>();
        scrollView = transform.Find("contentNode/scrollView").GetComponent<ScrollRect>();
        content = transform.Find("contentNode/scrollView/#/content").GetComponent<VerticalLayoutGroup>();
    }
}
