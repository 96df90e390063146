using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Google.Protobuf.Collections;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(82)]
public class UIOpenChestWindow : UIWindow
{
    [UIViewBinding]
    private uiUIOpenChestWindow ui;

    private OpenChestState openChestState;

    private IOpenChest openChestHelper;
    private ChestType chestType;
    private int chestSource;
    private List<UIElement> chestRewardItems = new List<UIElement>();
    private UIElement flyRewardItem;

    private Vector2 chestScale = Vector2.one;
    // 箱子动画名称
    private const string AnimName_IdleClose = "idle_close";
    private const string AnimName_IdleOpen = "idle_open";
    private const string AnimName_Start = "start";
    private const string AnimName_Start2 = "start02";
    private const string AnimEventName_Appear = "appear";

    private int index;
    /// <summary>
    /// Read from the helper every time it is used, so it follows any change in the helper's reward
    /// list.
    /// </summary>
    private int totalRewardCount => openChestHelper.GetTotalRewardCount();
    private bool isUnlockDeviceReward;
    private bool isOpen;
    private int m_row = 4;
    private bool m_isSkip = false;

    protected override async ETTask OnAwake()
    {
        await InitRewardItem();
        ui.BtnClose.AddListener(BtnClose);
        ui.BtnOpen.AddListener(BtnOpenAll);
        ui.btnSkip.AddListener(onClickSkip);
    }

    protected override void OnDestroy()
    {
        flyRewardItem.Destroy();
        flyRewardItem = null;
        Clear();
    }

    private void Clear()
    {
        chestRewardItems.ForEach((item) => item.Destroy());
        chestRewardItems.Clear();
    }
    protected override async ETTask OnAfterHide()
    {
        Clear();
        // Source 2 and source 3 each trigger a follow-up after the window hides. The skip flag is
        // reset so the next opening plays in full.
        if (this.chestSource == 2)
        {
            GameEntity.Store.TryPopPushPack(StoreProductEnum.ws_arenapack);
        }
        else if (this.chestSource == 3)
        {
            GameEntity.UICtrl.OpenWindow<UIWeeklyRankWindow>();
        }
        this.m_isSkip = false;
    }

    /// <summary>
    /// 初始化奖励对象池
    /// </summary>
    private async ETTask InitRewardItem()
    {
        if (flyRewardItem != null)
        {
            GameObject.Destroy(flyRewardItem.gameObject);
        }
        flyRewardItem = null;
        // A fly item is created only for these five chest types. SetActivatedState below expects
        // one to exist.
        switch (chestType)
        {
            case ChestType.Prop:
            case ChestType.Print:
            case ChestType.Pet:
            case ChestType.Tactical:
                flyRewardItem = await GameEntity.UICtrl.CreateElement<UIRewardItem>(ui.FlyRewardItemNode, "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem.prefab");
                break;
            case ChestType.ActivityChest:
                flyRewardItem = await GameEntity.UICtrl.CreateElement<FlyRewardItemInActivity>(ui.FlyRewardItemNode, "Assets/ResBundles/Prefabs/UI/Common/FlyRewardItemInActivity.prefab");
                break;
        }
        flyRewardItem.SetActivatedState(false);
    }

    public void InitViewWithScale(IOpenChest openChestHelper, ChestType chestType, Vector2 scale, int source = 0)
    {
        // Source 1 marks an unlock-device reward, so BtnOpenAll shows the title. The flag is not
        // cleared when another source is used later.
        if (source == 1)
        {
            isUnlockDeviceReward = true;
        }

        chestScale = scale;
        InitView(openChestHelper, chestType, source);
    }

    public void InitViewPlayAnimation(string spritePath, Vector3 startWorldPos, System.Action callBack)
    {
        ui.UICommonTitleItem.SetActive(false);
        ui.Node.SetActive(false);
        ui.BigFly.SetActive(true);
        ui.BigFly.transform.localScale = Vector3.one;
        ui.BigFly.SetSpritePath(spritePath);
        ui.BigFly.transform.position = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(startWorldPos);
        var sequence = DOTween.Sequence();
        // The icon moves onto the chest and grows to 3.85 over 1 second with InCubic easing. The
        // callback runs before the icon is hidden.
        sequence.Append(ui.BigFly.rectTransform.DOMove(ui.chestPosition.transform.position, 1)).Join(ui.BigFly.rectTransform.DOScale(new Vector3(3.85f, 3.85f, 3.85f), 1)).SetEase(Ease.InCubic).OnComplete(() =>
        {
            callBack.Invoke();
            ui.BigFly.SetActive(false);
        });
    }

    public void InitView(IOpenChest openChestHelper, ChestType chestType, int source = 0)
    {
        this.openChestHelper = openChestHelper;
        this.chestType = chestType;

        if (source == 1)
        {
            isUnlockDeviceReward = true;
        }

        ui.UICommonTitleItem.SetActive(false);
        ui.ActivityRewardParent_CanvasGroup.alpha = 0;
        ui.sclvRewardList_CanvasGroup.alpha = 0;
        // Runs without being awaited. Node stays hidden until the pool and the spine data are
        // ready.
        InitViewAsync(source).Coroutine();
    }

    private async ETTask InitViewAsync(int source)
    {
        await InitRewardItem();
        // chestSource is stored only after the await, so OnAfterHide reads the source of the most
        // recent InitViewAsync that has completed.
        chestSource = source;
        openChestState = OpenChestState.None;
        index = 0;
        isOpen = false;
        ui.txtOpen.SetActive(true);
        await SetInitUI();
        ui.Node.SetActive(true);
    }

    /// <summary>
    /// 初始化奖励对象池
    /// </summary>
    private async ETTask CreateRewardItem(int count)
    {
        if (chestType == ChestType.ActivityChest)
        {
            // Layout depends on the count passed in, which is the number being created now, not
            // the pool size. Above 9 items, tighter spacing and a 0.6 scale are used instead of
            // 0.8.
            ui.ActivityRewardParent_GridLayoutGroup.spacing = count > 9 ? new Vector2(40, 95.65f) : new Vector2(123, 220);
        }
        else if (chestType == ChestType.Prop || chestType == ChestType.Print)
        {
            // Above 12 items, cells shrink to 200, the same row height updateListByItemIndex
            // assumes.
            ui.ReawrdParent.cellSize = count > 12 ? new Vector2(200, 200) : new Vector2(250, 250);
        }
        // Only the five chest types listed create an item. Any other type adds null to the pool.
        for (int i = 0; i < count; i++)
        {
            UIElement item = null;
            switch (chestType)
            {
                case ChestType.Prop:
                case ChestType.Print:
                case ChestType.Pet:
                case ChestType.Tactical:
                    item = await GameEntity.UICtrl.CreateElement<UIRewardItem>(ui.ReawrdParent.transform, "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem.prefab");
                    break;
                case ChestType.ActivityChest:
                    item = await GameEntity.UICtrl.CreateElement<FlyRewardItemInActivity>(ui.ActivityRewardParent_GridLayoutGroup.transform, "Assets/ResBundles/Prefabs/UI/Common/FlyRewardItemInActivity.prefab");
                    item.gameObject.transform.localScale = count > 9 ? Vector3.one * 0.6f : Vector3.one * 0.8f;
                    break;
            }

            chestRewardItems.Add(item);
        }
    }

    private async ETTask SetInitUI()
    {
        var (atlas, animation) = openChestHelper.GetChestSpineData();
        ui.spineChest.SetDataAsset(atlas, animation);
        // The chest animation plays at double speed.
        ui.spineChest.timeScale = 2;
        flyRewardItem.SetActivatedState(false);
        ui.spineChest.Play(AnimName_IdleClose, 0, true);

        // The pool only grows. Items kept from earlier openings are reused, and only the shortfall
        // is created.
        if (totalRewardCount > chestRewardItems.Count)
        {
            int createCnt = totalRewardCount - chestRewardItems.Count;
            await CreateRewardItem(createCnt);
        }

        if (chestType == ChestType.Print || chestType == ChestType.ActivityChest)
        {
            AdjustPrintChestSpineScale();
        }

        ui.BtnClose.SetActive(false);
        ui.btnSkip.SetActive(false);
        ui.txtOpen.SetActive(true);
        ui.txtClose.SetActive(false);
    }

    private void StopAnim()
    {
        ui.spineChest.Stop();
        flyRewardItem.transform.DOKill();
        flyRewardItem.SetActivatedState(false);
    }

    private void PlayChestOpenAnim(int index)
    {
        // Stops the previous chest animation and kills any reward flight still running before a
        // new open starts.
        StopAnim();

        ui.spineChest
            // 播放open动画
            .Play(index == 0 ? AnimName_Start: AnimName_Start2, 0, false)
            // 当open动画执行到 appear 时触发 opening动画
            .OnEvent(AnimEventName_Appear, () => 
            {
                // The reward is launched at the "appear" event in the open animation, not when the
                // animation starts.
                PlayFlyRewardItemAnim(index);
            })
            // open动画完成时播放 idle_open
            .OnComplete(x =>
            {
                var entry = ui.spineChest.Play(AnimName_IdleOpen, 0, true);
                // The open animation cuts in with no mixing, while the switch to idle_open blends
                // over 0.2 seconds.
                entry.MixDuration = .2f;
            })
            .MixDuration = 0;
    }

    private void PlayFlyRewardItemAnim(int index)
    {
        openChestHelper.SetUIRewardItem(this.flyRewardItem, index);

        flyRewardItem.SetActivatedState(true);
        switch (chestType)
        {
            case ChestType.Prop:
            case ChestType.Print:
            case ChestType.Pet:
            case ChestType.Tactical:
                var rewardItem = flyRewardItem as UIRewardItem;
                rewardItem.SetBoneFollower(false);
                rewardItem.PlayAnimQuick();
                break;
            case ChestType.ActivityChest:
                (flyRewardItem as FlyRewardItemInActivity).PlayAnim();
                break;
        }
        flyRewardItem.transform.localPosition = ui.RewardStartPos.transform.localPosition;
        // The reward grows from 0.2 to full size while it moves from the start point to the end
        // point, both over 0.5 seconds.
        flyRewardItem.transform.localScale = Vector3.one *0.2f;
        flyRewardItem.transform.DOLocalMove(ui.RewardEndPos.localPosition, 0.5f, false);
        flyRewardItem.transform.DOScale(Vector3.one,0.5f);
    }

    private void SetFinishUI()
    {
        StopAnim();
        ui.spineChest.Play(AnimName_IdleOpen, 0, false);
        UpdateAllRewards();
        ui.ActivityRewardParent_CanvasGroup.alpha = 1;
        ui.sclvRewardList_CanvasGroup.alpha = 1;
        ui.BtnClose.SetActive(true);
        ui.btnSkip.SetActive(true);
        ui.txtClose.SetActive(true);
    }

    private void UpdateAllRewards()
    {
        // Only the first totalRewardCount pooled items are filled. Extra items left from a larger
        // earlier chest are not filled.
        for (int i = 0; i < totalRewardCount; i++)
        {
            UIElement item = chestRewardItems[i];

            openChestHelper.SetUIRewardItem(item, i);
            (item as UIRewardItem)?.SetBgActiveState(false);
        }
        PlayRewardsAnim().Coroutine();
    }

    private async ETTask PlayRewardsAnim()
    {
        for (int i = 0; i < totalRewardCount; i++)
        {
            UIElement item = chestRewardItems[i];
            switch (chestType)
            {
                case ChestType.Prop:
                case ChestType.Print:
                case ChestType.Pet:
                case ChestType.Tactical:
                    var rewardItem = item as UIRewardItem;
                    // When skip is set, the per-item delay and the scrolling are left out, so the
                    // remaining items light up in the same frame.
                    if (!m_isSkip)
                    {
                        await new WaitForSeconds(Time.deltaTime * 5f);
                        // Rows are counted for a grid three items wide. m_row starts at 4, so the
                        // first 12 items (rows 1 to 4) never scroll the list. Item 12 is on row 5
                        // and is the first to trigger a scroll.
                        int row = i / 3 + 1;
                        if (row > m_row)
                        {
                            m_row = row;
                            await updateListByItemIndex(i);
                        }
                        // The window can close during the delay or the scroll. Stop here so items
                        // that have been released are not touched.
                        if (!IsOpening)
                        {
                            return;
                        }
                    }
                    rewardItem.SetBgActiveState(true);
                    rewardItem.PlayAnimQuick();
                    break;
                case ChestType.ActivityChest:
                    var activityItem = item as FlyRewardItemInActivity;
                    // Staggers each activity item by i frames' worth of time times 2. The check
                    // inside skips items whose object is gone by the time the timer fires.
                    GameEntity.TimerCtrl.Delay(i * Time.deltaTime * 2f, () =>
                    {
                        if (activityItem.gameObject == null)
                        {
                            return;
                        }
                        activityItem.PlayAnim();
                    }, true);
                    break;
            }
        }

        // Reset to the starting row so the next opening scrolls from the top again.
        m_row = 4;
        // After a skip, clear the flag and wait briefly so the grid layout can settle before
        // jumping to the bottom of the list.
        if (m_isSkip)
        {
            m_isSkip = false;
            await new WaitForSeconds(0.1f);
            ui.sclvRewardList_ScrollRect.verticalNormalizedPosition = 0;
        }
        ui.btnSkip.SetActive(false);
    }

    // 滚动条滚动到项的位置
    private async ETTask updateListByItemIndex(int index)
    {
        // 项的位置（距离content顶端的距离）
        var height = (index / 3 + 1) * ( 200 + ui.ReawrdParent.spacing.y);

        // 计算出距离其顶端（if 水平滚动就是左边）的位置百分比
        float per = Mathf.InverseLerp(0, (ui.ReawrdParent.transform as RectTransform).rect.height, height);
        // 滚动条滚动到该位置
        ui.sclvRewardList_ScrollRect.DOVerticalNormalizedPos(1 - per, Time.deltaTime * 5f).SetEase(Ease.Linear);

        // Waits as long as the scroll tween, so the caller's next item starts after the list has
        // moved.
        await new WaitForSeconds(Time.deltaTime*5);
    }

    private void BtnOpen()
    {
        // The isOpen guard makes the chest get spent and rewarded once per InitViewAsync, however
        // many times BtnOpen is called.
        if (!isOpen)
        {
            isOpen = true;
            openChestHelper.CostChestAndGetReward();
        }
        // index counts rewards already revealed. Once it reaches totalRewardCount, the next call
        // finishes instead of advancing.
        if (index < totalRewardCount)
        {
            openChestState = OpenChestState.start;
            index++;
            ui.txtOpen.SetActive(false);
        }
        else
        {
            openChestState = OpenChestState.Finish;
            SetFinishUI();
        }
    }

    public void BtnOpenAll()
    {
        if (isUnlockDeviceReward)
        {
            ui.UICommonTitleItem.SetActive(true);
        }
        
        // Runs BtnOpen once more than the rewards left: with index 0 and 5 rewards it calls it 6
        // times. The first 5 calls move index to 5, and the last call reaches the else branch,
        // which sets Finish and builds the result grid.
        for (int i = index; i <= totalRewardCount; i++)
        {
            BtnOpen();
        }
    }

    private void BtnClose()
    {
        // Rewards can be collected only after the finish state. Close does nothing earlier.
        if (openChestState != OpenChestState.Finish)
        {
            return;
        }

        // 领取奖励
        foreach (var item in chestRewardItems)
        {
            switch (chestType)
            {
                case ChestType.Prop:
                case ChestType.Print:
                case ChestType.Pet:
                case ChestType.Tactical:
                    var rewardItem = item as UIRewardItem;
                    // Print rewards fly a fixed blueprint icon to the blueprint target instead of
                    // their own item.
                    if (rewardItem.GetRewardShowType() == UIRewardItem.ShowType.Print)
                    {
                        GameEntity.FlyAnim.PlayImgFlyWithTargetEnum("Assets/GameMain/ArmyRes/UISpritesInAtlas/Blueprint/Icon_Paper1.png", Vector3.zero, AnimTargetEnum.Blueprint,10);
                    }
                    else
                    {
                        if (rewardItem.TryGetRewardPropId(out var propsId, out var count))
                        {
                            // Proficiency materials also fly to the blueprint target. Other props
                            // fly from their grid position with their count.
                            if (GamePropCfgHelper.GetPropType(propsId) == GamePropsTypeEnum.ProficiencyLvMaterial)
                            {
                                //熟练度材料飞到蓝图上
                                GameEntity.FlyAnim.PlayImgFlyWithTargetEnum("Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_Material5.png", Vector3.zero, AnimTargetEnum.Blueprint,10);
                            }
                            else
                            {
                                // 如果飞入，则播放飞入动画
                                GameEntity.FlyAnim.PlayPropFly((PropsIdEnum) propsId, item.transform.position, count, null, true);
                            }
                        }
                    }
                    break;
                case ChestType.ActivityChest:
                    (item as FlyRewardItemInActivity).TryGetRewardPropId(out var itemId, out var itemCount);
                    // The opener granted the rewards when the chest opened; here they only fly.
                    BaseRewardItem.CreateByRewardId(itemId, itemCount)
                        .RewardGet(true,1, item.transform.position, onlyShowAnim: true);
                    break;
            }
        }

        ToCloseWindow();
    }

    private void AdjustPrintChestSpineScale()
    {
        // Keeps z at 1 so the spine is scaled only in 2D.
        ui.spineChest.transform.localScale = new Vector3(chestScale.x, chestScale.y, 1);
    }
    
    private void onClickSkip()
    {
        m_isSkip = true;
    }

    private enum OpenChestState
    {
        None = 0,
        start = 1,
        Finish = 2,
    }
}

public class uiUIOpenChestWindow : UnityEngine.MonoBehaviour
{
	public Dortario.Game.CanvasAdapterComp Node;
	public ButtonPress BtnOpen;
	public Spine.Unity.SkeletonGraphic spineChest;
	public UnityEngine.RectTransform chestPosition;
	public UICommonTitleItem UICommonTitleItem;
	public UnityEngine.RectTransform FlyRewardItemNode;
	public UnityEngine.RectTransform RewardStartPos;
	public UnityEngine.RectTransform RewardEndPos;
	public UnityEngine.UI.GridLayoutGroup ActivityRewardParent_GridLayoutGroup;
	public UnityEngine.CanvasGroup ActivityRewardParent_CanvasGroup;
	public MyText txtOpen;
	public MyText txtClose;
	public ButtonPress BtnClose;
	public UnityEngine.UI.ScrollRect sclvRewardList_ScrollRect;
	public UnityEngine.CanvasGroup sclvRewardList_CanvasGroup;
	public UnityEngine.UI.GridLayoutGroup ReawrdParent;
	public ButtonPress btnSkip;
	public UnityEngine.UI.Image BigFly;
	private void Awake()
	{
		// These lookups follow the prefab hierarchy. If a path does not match, Find returns null
		// and GetComponent throws in Awake.
		Node = this.transform.Find("Node").GetComponent<Dortario.Game.CanvasAdapterComp>();
		BtnOpen = this.transform.Find("Node/BtnOpen").GetComponent<ButtonPress>();
		spineChest = this.transform.Find("Node/BtnOpen/spineChest").GetComponent<Spine.Unity.SkeletonGraphic>();
		chestPosition = this.transform.Find("Node/BtnOpen/chestPosition").GetComponent<UnityEngine.RectTransform>();
		UICommonTitleItem = this.transform.Find("Node/UICommonTitleItem#").GetComponent<UICommonTitleItem>();
		FlyRewardItemNode = this.transform.Find("Node/FlyRewardItemNode").GetComponent<UnityEngine.RectTransform>();
		RewardStartPos = this.transform.Find("Node/RewardStartPos").GetComponent<UnityEngine.RectTransform>();
		RewardEndPos = this.transform.Find("Node/RewardEndPos").GetComponent<UnityEngine.RectTransform>();
		ActivityRewardParent_GridLayoutGroup = this.transform.Find("Node/ActivityRewardParent").GetComponent<UnityEngine.UI.GridLayoutGroup>();
		ActivityRewardParent_CanvasGroup = this.transform.Find("Node/ActivityRewardParent").GetComponent<UnityEngine.CanvasGroup>();
		txtOpen = this.transform.Find("Node/txtOpen").GetComponent<MyText>();
		txtClose = this.transform.Find("Node/txtClose").GetComponent<MyText>();
		BtnClose = this.transform.Find("Node/BtnClose").GetComponent<ButtonPress>();
		sclvRewardList_ScrollRect = this.transform.Find("Node/sclvRewardList").GetComponent<UnityEngine.UI.ScrollRect>();
		sclvRewardList_CanvasGroup = this.transform.Find("Node/sclvRewardList").GetComponent<UnityEngine.CanvasGroup>();
		ReawrdParent = this.transform.Find("Node/sclvRewardList/#/ReawrdParent").GetComponent<UnityEngine.UI.GridLayoutGroup>();
		btnSkip = this.transform.Find("Node/btnSkip").GetComponent<ButtonPress>();
		BigFly = this.transform.Find("BigFly").GetComponent<UnityEngine.UI.Image>();
	}
}
