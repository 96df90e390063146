/*
 * Drives the dungeon UI: an attribute row, a particle that carries a dropped item between two
 * world points, a timed boss banner, a defeat window, and two detail panels that turn pass counts
 * into labels, a progress slider, a scrolling reward strip and a pageable per-level reward list.
 * Labels and rewards come from the config helpers. Progress comes from GameEntity.DataCtrl.Dungeon
 * and is read again on every refresh. InitView must run before refreshing or clicking, because it
 * stores the dungeon id or battle type that later calls use.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Battle;
using UnityEngine;
using static GameEntity;

public class UIDropEquipAttrItem : UIElement
{
    [UIViewBinding]
    private uiUIDropEquipAttrItem ui;
    protected override async ETTask OnAwake()
    {
    }
    protected override void OnDestroy()
    {
    }
    
    /// <summary>
    /// When the attribute has no config, the method returns at once and the row keeps whatever it
    /// showed before. The two arrow flags are applied independently, so passing true for both shows
    /// both arrows.
    /// </summary>
    public void UpdateAttrInfo(BattleAttributeEnum attrEnum, double value,bool isShowAddArrow = false,bool isShowSubArrow = false)
    {
        if (BattleAttributeCfgHelper.GetAttrCfg(attrEnum)==null)
        {
            return;
        }
        ui.AttrName_MyText.SetText($"{BattleAttributeCfgHelper.GetAttrName(attrEnum)}:");
        ui.AttrValue.SetText(BattleAttributeCfgHelper.GetValueStr(attrEnum, value));
        // The name's fitter is rebuilt before the background, so the background layout that is
        // rebuilt next measures the new text.
        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(ui.AttrName_ContentSizeFitter.transform as RectTransform);
        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Bg_Image.rectTransform);
        ui.AddArrow.gameObject.SetActive(isShowAddArrow);
        ui.SubArrow.gameObject.SetActive(isShowSubArrow);

    }
}


public class UIDropItem : UIElement
{
    [UIViewBinding]
    private uiUIDropItem ui;
    private TimerEvent m_Update;
    private Vector2 m_StartPos;
    private Vector2 m_TargetPos;
    protected override async ETTask OnAwake()
    {
    }
    /// <summary>
    /// While the particle is playing, both stored world points are projected into the local space
    /// of their parents on every frame. This keeps the start and the target over the same world
    /// spots even if the camera moves. Once playback ends, the update does nothing.
    /// </summary>
    private void OnUpdate()
    {
        if (ui.Particle.isPlaying == false)
        {
            return;
        }
        ui.Particle.transform.localPosition = GameEntity.UICtrl.WorldPos3dToUICameraLocalPoint((Vector3)m_StartPos, ui.Particle.transform.parent as RectTransform);
        ui.Target.transform.localPosition = GameEntity.UICtrl.WorldPos3dToUICameraLocalPoint((Vector3)m_TargetPos, ui.Target.transform.parent as RectTransform);
    }
    
    
    protected override void OnDestroy()
    {
        Clear();
    }

    
    /// <summary>
    /// Plays one flight and, after the particle system stops, hands this element to
    /// FlyAnim.ReleaseDropItem. onFirstArrived is attached to onFirstParticleFinish for the length
    /// of this flight only.
    /// </summary>
    public async ETTask OnShow(string spritePath,Vector2 startPos, Vector2 targetPos,Action onFirstArrived)
    {
        // The timer key joins the class name and this object's hash, for example
        // "UIDropItem.12345", so each live item registers its own update.
        m_Update = GameEntity.TimerCtrl.AddUpdate(string.Format("{0}.{1}", "UIDropItem", this.GetHashCode()), OnUpdate, true);
        ui.Particle.SetTexturePath(spritePath);
        m_StartPos = startPos;
        m_TargetPos = targetPos;
        ui.Particle.onFirstParticleFinish.AddListener(onFirstArrived.Invoke);
        ui.Particle.transform.localPosition = GameEntity.UICtrl.WorldPos3dToUICameraLocalPoint((Vector3)startPos, ui.Particle.transform.parent as RectTransform);
        ui.Target.transform.localPosition = GameEntity.UICtrl.WorldPos3dToUICameraLocalPoint((Vector3)targetPos, ui.Target.transform.parent as RectTransform);
        ui.Particle.Play();
        await new WaitUntil(()=>ui.Particle.isStopped);
        // All listeners are removed so that a reused item does not call an earlier caller's
        // callback on its next flight.
        ui.Particle.onFirstParticleFinish.RemoveAllListeners();
        FlyAnim.ReleaseDropItem(this);
    }



    public void Clear()
    {
        if (GameEntity.TimerCtrl.ExistTimer(m_Update.m_key))
        {
            GameEntity.TimerCtrl.RemoveTimer(m_Update, false);
        }

    }
}

[UIWindowConfigBinding((int)UIWindowEnum.DungeonBossComingWindow)]
public class UIDungeonBossComingWindow : UIWindow
{
    [UIViewBinding]
    private uiUIDungeonBossComingWindow ui;
    private CanvasGroup canvasGroup;
    protected override async ETTask OnAwake()
    {
        this.canvasGroup = ui.GetOrAddComponent<CanvasGroup>();
    }

    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        // Kills any fade left over from an earlier showing, so it cannot keep lowering alpha after
        // the reset to 1.
        DOTween.Kill(canvasGroup);
        canvasGroup.alpha = 1;
        ui.spine.Play("start");
        // All timings are divided by the battle speed. At speed 1 the banner stays opaque for 1 s
        // and then fades over 0.5 s. The Delay below closes the window at 1.5 s, which is exactly
        // when the fade ends.
        canvasGroup.DOFade(0, 0.5f/GameEntity.Battle.BattleSpeed).SetDelay(1/GameEntity.Battle.BattleSpeed);
        GameEntity.TimerCtrl.Delay(1.5f/GameEntity.Battle.BattleSpeed, ToCloseWindow);
    }

}

[UIWindowConfigBinding((int)UIWindowEnum.DungeonDefeatWindow)]
public class UIDungeonDefeatWindow : UIWindow
{
    [UIViewBinding]
    private uiUIDungeonDefeatWindow ui;
    private BattleType battleType;
    protected override async ETTask OnAwake()
    {
        ui.btnSure.AddListener(onClickSure);
        ui.btnJump.AddListener(onClickJump);
    }

    protected override void OnDestroy()
    {
    }

    

    /// <summary>
    /// Both buttons pass the stored battle type to Battle.ExitBattleWorld, so this method must run
    /// before either button can be used.
    /// </summary>
    public void InitView(BattleType battleType)
    {
        this.battleType = battleType;
        int dungeonId = DungeonCfgHelper.GetDungeonIDByBattleType(battleType);
        ui.txtLevelName.SetText(DungeonCfgHelper.GetDungeonName(dungeonId));
    }
    protected override async ETTask OnBeforeShow(params object[] args)
    {
        ui.spine.Play("start_02").OnComplete(t =>
        {
            ui.spine.Play("idle_02",isLoop:true);
        });
    }

    private void onClickSure()
    {
        Battle.ExitBattleWorld(battleType);
        ToCloseWindow();
    }
    private void onClickJump()
    {
        Battle.ExitBattleWorld(battleType);
        GameEntity.UICtrl.CloseAllWindow();
        MainTab.SetTab(MainTabEnum.Explore);
    }
}

public class UIDungeonDetail1 : UIElement
{
    [UIViewBinding]
    private uiUIDungeonDetail1 ui;

    private readonly DungeonDataService dataService = GameEntity.DataCtrl.Dungeon;
    private readonly List<UIDungeonDetailReward> rewardItemList = new List<UIDungeonDetailReward>();
    private int currentDungeonId;
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        rewardItemList.ForEach(e => e.Destroy());
        rewardItemList.Clear();
    }
    

    public async ETTask InitView(int dungeonID)
    {
        currentDungeonId = dungeonID;

        await InitReward();
    }
    
    private async ETTask InitReward()
    {
        // Each element is created and awaited before the next one starts, so rewardItemList keeps
        // the config order. RefreshView treats that order as the left-to-right slot order.
        foreach (var rewardConfig in DungeonCfgHelper.GetDungeon1RewardCfgs())
        {
            var rewardItem = await GameEntity.UICtrl.CreateElement<UIDungeonDetailReward>(ui.RewardContainer_ContentSizeFitter.transform,"Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonDetailReward.prefab");

            rewardItem.InitView(rewardConfig);
            rewardItemList.Add(rewardItem);
        }
        
        // Rebuilding the layout immediately makes the container width and each item's
        // anchoredPosition final before RefreshView reads them.
        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(ui.RewardContainer_ContentSizeFitter.GetComponent<RectTransform>());
        RefreshView();
    }

    public void RefreshView()
    {
        var passLevelCount = dataService.GetLevelCount(currentDungeonId);
        ui.CountText.SetText(passLevelCount.ToString());
        ui.RecordText.SetText(passLevelCount.ToString());

        var itemWidth = ui.RewardContainer_ContentSizeFitter.GetComponent<RectTransform>().rect.width;
        var padding = ui.RewardContainer_HorizontalLayoutGroup.padding;
        var spacing = ui.RewardContainer_HorizontalLayoutGroup.spacing;
        var itemCount = rewardItemList.Count;
        // The width of one slot is the container width minus the padding and the gaps, divided by
        // the item count. For example, with width 1000, padding 20 on each side, 4 items and
        // spacing 20: (1000 - 40 - 3 × 20) / 4 = 225.
        var singleItemLength = (itemWidth - padding.left - padding.right - (itemCount - 1) * spacing) / itemCount;

        // This is the x of the last passed item, with the index clamped to the list. Zero passes
        // use the first item, and more passes than items use the last item.
        var offset = rewardItemList[passLevelCount > 0 ? Math.Min(passLevelCount, itemCount) - 1 : 0]
            .transform.GetComponent<RectTransform>().anchoredPosition.x;

        var rewardContainer = ui.RewardContainer_ContentSizeFitter.GetComponent<RectTransform>();

        // With two or fewer passes, the strip snaps back to its start. In the middle range it
        // slides over one second, moving left by the last passed item's x and back right by 1.5
        // slots plus one gap. Near the end, the ScrollRect instead eases to its right end.
        if (passLevelCount <= 2)
        {
            rewardContainer.anchoredPosition = Vector2.zero;
        }
        else if (passLevelCount < DungeonCfgHelper.GetDungeon1MaxHPBarID() - 2)
        {
            rewardContainer.DOAnchorPosX(-offset + singleItemLength * 1.5f + spacing, 1f).SetEase(Ease.OutCubic);
        }
        else
        {
            DOTween.To(() => ui.RewardScroll.horizontalNormalizedPosition,(float v) => ui.RewardScroll.horizontalNormalizedPosition = v, 1, 1)
                .SetEase(Ease.OutCubic);
        }


        var sliderWidth = ui.ProgressBar_Slider.GetComponent<RectTransform>().rect.width;
        if (passLevelCount == 1)
        {
            // With one pass the slider points at the centre of the first slot: (20 + 225 / 2) /
            // 1000 = 0.1325, using the numbers above and a slider 1000 wide.
            ui.ProgressBar_Slider.value = (padding.left + singleItemLength / 2) / sliderWidth;
        }
        else if (passLevelCount >= itemCount)
        {
            ui.ProgressBar_Slider.value = 1;
        }
        else
        {
            // Each further pass adds one slot plus one gap. For example, 3 passes give (20 + 112.5
            // + 2 × 245) / 1000 = 0.6225. Zero passes also land in this branch and give a negative
            // value, which the Slider clamps to its minimum.
            ui.ProgressBar_Slider.value = (padding.left + singleItemLength / 2 + ((passLevelCount - 1) * (singleItemLength + spacing))) / sliderWidth;
        }
        
        
        rewardItemList.ForEach(item => item.RefreshView());
    }
}
public class UIDungeonDetail2 : UIElement
{
    [UIViewBinding]
    private uiUIDungeonDetail2 ui;
    public int CurrentLevelId { get; private set; }
    private readonly DungeonDataService dataService = GameEntity.DataCtrl.Dungeon;
    private readonly List<UIDungeonFirstTimeReward> rewardItemList = new List<UIDungeonFirstTimeReward>();
    private int currentDungeonId;
    protected override async ETTask OnAwake()
    {
        ui.LeftButton.AddListener(OnClickLeftButton);
        ui.RightButton.AddListener(OnClickRightButton);
    }

    protected override void OnDestroy()
    {
        rewardItemList.ForEach(e => e.Destroy());
        rewardItemList.Clear();
    }
    

    public async ETTask InitView(int dungeonID)
    {
        currentDungeonId = dungeonID;
        await RefreshCurrentLevelId();
    }
    
    public async ETTask RefreshCurrentLevelId()
    {
        // The view starts on the next unplayed level, which is the passed count plus one: 4 passed
        // levels show level 5.
        CurrentLevelId = dataService.GetLevelCount(currentDungeonId) + 1;
        await RefreshView();
    }


    private async ETTask RefreshView()
    {
        if (CurrentLevelId < 1)
        {
            CurrentLevelId = 1;
        }

        ui.LeftButton.gameObject.SetActive(CurrentLevelId != 1);

        // When every level is passed, the next unplayed level is one above the maximum, so it is
        // pulled back. With a maximum of 50 and 50 levels passed, 51 becomes 50 and the right
        // arrow is hidden.
        if (CurrentLevelId > DungeonCfgHelper.GetDungeon2MaxLv())
        {
            CurrentLevelId = DungeonCfgHelper.GetDungeon2MaxLv();
        }

        ui.RightButton.gameObject.SetActive(CurrentLevelId != DungeonCfgHelper.GetDungeon2MaxLv());
        // On the next unplayed level the right arrow is only dimmed to half alpha, not hidden.
        // OnClickRightButton then shows a tip instead of moving to the next page.
        ui.RightButton.image.SetAlpha(CurrentLevelId == dataService.GetLevelCount(currentDungeonId) + 1 ? 0.5f : 1f);


        ui.LevelText.SetText(CurrentLevelId.ToString());

        ui.PassText_MyText.SetActive(dataService.GetLevelCount(currentDungeonId) >= CurrentLevelId);


        var currentConfig = DungeonCfgHelper.GetDungeon2Cfg(CurrentLevelId);
        // The received flag is looked up by dungeon and by this level's difficulty, and the same
        // flag is given to every reward element of the level.
        var receivedFlag = dataService.GetReceivedReward(currentDungeonId, currentConfig.Difficulty);
        for (int i = 0; i < currentConfig.RewardIDs.Length; i++)
        {
            // Reward elements are reused between levels and new ones are created only when needed.
            // If a level has fewer rewards, the extra elements are hidden.
            if (i > rewardItemList.Count - 1)
            {
                var rewardItem = await GameEntity.UICtrl.CreateElement<UIDungeonFirstTimeReward>(ui.RewardContainer_ContentSizeFitter.transform,"Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonFirstTimeReward.prefab");

                rewardItemList.Add(rewardItem);
            }

            rewardItemList[i].transform.gameObject.SetActive(true);
            rewardItemList[i].InitView(currentConfig.RewardIDs[i], (int)currentConfig.RewardNums[i], receivedFlag);
        }
        for (int i = currentConfig.RewardIDs.Length; i < rewardItemList.Count; i++)
        {
            rewardItemList[i].transform.gameObject.SetActive(false);
        }
    }

    private void OnClickLeftButton()
    {
        CurrentLevelId--;
        RefreshView().Coroutine();
    }

    private void OnClickRightButton()
    {
        if (CurrentLevelId == dataService.GetLevelCount(currentDungeonId)+1)
        {
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Dungeon_19"), 600f, 700f);
            return;
        }

        CurrentLevelId++;
        RefreshView().Coroutine();
    }


    /// <summary>
    /// Ignores arguments of any other type and changes to any other dungeon. Otherwise it resets
    /// the view to the next unplayed level, so a new pass moves the panel forward even if the
    /// player had paged back.
    /// </summary>
    [EventBinding(nameof(OnDungeonDataChanged))]
    public void OnDungeonDataChanged(BaseEventArgs baseEventArgs)
    {
        var eventArgs = baseEventArgs as EventArgsOne<int>;
        if (eventArgs == null || eventArgs.param1 != currentDungeonId)
        {
            return;
        }

        RefreshCurrentLevelId().Coroutine();
    }
}
