/*
 * Runs one guided story scene. Awake turns the object off when story group 1_3_3 is complete or
 * the guide is being skipped. Otherwise it collects the skeleton soldiers and scene transforms,
 * binds the click area and creates the task UI. Start sets up the furnaces and soldiers for the
 * current phase and starts the soldiers patrolling. Guide events then drive the rest: group 1032
 * plays the mage cutscene that kills the soldiers, group 1033 repairs the furnace, and finishing
 * 1033 destroys the object. The task bar and description are created asynchronously and are hidden
 * again in OnDestroy.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.EventSystems;

public class GuideStoryNode1_3 : MonoEventBinder
{
    /// <summary>
    /// Monster ID passed to each soldier's OnShow in MonsterInit.
    /// </summary>
    const int MONSTER_ID_SKELETONSOLDIER = 9;
    const float PATROL_RANGE_X = 1;
    const float PATROL_RANGE_Y = 1;

    /// <summary>
    /// Filled in Awake from the direct children of SkeletonSoldierRoot, in hierarchy order.
    /// </summary>
    readonly List<GuideMonster> skeletonSoldiers = new List<GuideMonster>();

    BaseColliderClick clickArea;
    Transform autoFollowRoot;
    UIGuideTaskItem_AutoFollow taskBar;
    UIGuideTaskDescItem_AutoFollow taskDesc;

    [SerializeField]
    ForgingFurnace forgingFurnace;
    Transform wreckage;
    Transform oldFurnace;
    Transform newFurnace;
    Transform FurnaceClickPos;
    Transform magePos;
    
    /// <summary>
    /// Set to false only on the early-exit path in Awake, where no transforms are looked up; Start
    /// checks it so it never touches those unassigned fields.
    /// </summary>
    bool showStory = true;

    protected override void Awake()
    {
        base.Awake();

        // Returning here skips every Find below, so on this path all cached transforms and the
        // task UI stay null.
        if (GameEntity.DataCtrl.Guide.IsGroupComplete(GuideGroupEnum.Story1_3_3) ||
            GameEntity.GuideCtrl.IsJumpGuide)
        {
            showStory = false;
            gameObject.SetActive(false);
            return;
        }
        
        //骷髅兵
        Transform tranRoot = transform.Find("SkeletonSoldierRoot");
        for (int i = 0; i < tranRoot.childCount; i++)
        {
            var monster = tranRoot.GetChild(i).GetComponent<GuideMonster>();
            this.skeletonSoldiers.Add(monster);
        }

        this.clickArea = transform.Find("ClickArea").GetComponent<BaseColliderClick>();
        this.clickArea.SetClickAction(OnAreaClick);

        autoFollowRoot = transform.Find("AutoFollowRoot");

        wreckage = transform.Find("Wreckage");
        oldFurnace = transform.Find("OldFurnace");
        newFurnace = transform.Find("NewFurnace");
        FurnaceClickPos = transform.Find("FurnaceClickPos");
        magePos = transform.Find("MagePos");

        // Only a first attempt: if no task group is active yet, OnTaskGroupStart calls this again
        // later.
        InitTaskAutoFollow();
    }

    void Start()
    {
        if (!showStory)
        {
            return;
        }
        
        UpdateViewByPhase();

        for (int i = 0; i < this.skeletonSoldiers.Count; i++)
        {
            MonsterInit(this.skeletonSoldiers[i]);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.taskBar?.Hide();
        this.taskDesc?.Hide();
        this.taskBar = null;
        this.taskDesc = null;
    }

    void MonsterInit(GuideMonster monster)
    {
        // OnShow is started and not awaited, so Patrol begins at once.
        monster.OnShow(MONSTER_ID_SKELETONSOLDIER).Coroutine();
        monster.Patrol(PATROL_RANGE_X, PATROL_RANGE_Y);
    }

    void UpdateViewByPhase()
    {
        // The old furnace is always shown first; only Show1_3_3Anim swaps it for the new one.
        oldFurnace.SetActive(true);
        newFurnace.SetActive(false);
        
        // Once Story1_3_2 is complete, for example when the scene loads after the mage cutscene,
        // the soldiers stay hidden.
        if (GameEntity.DataCtrl.Guide.IsGroupComplete(GuideGroupEnum.Story1_3_2))
        {
            this.skeletonSoldiers.ForEach(monster => monster.SetActive(false));
        }
        else
        {
            this.skeletonSoldiers.ForEach(monster => monster.SetActive(true));
        }
    }

    void InitTaskAutoFollow()
    {
        // A group ID of 0 or less means no task is running, so nothing is created.
        if (GameEntity.DataCtrl.Guide.CurTaskGroupID > 0)
        {
            InitTaskBar().Coroutine();
            InitTaskDesc().Coroutine();
        }
    }

    void StopGuideMonster(GuideMonster monster)
    {
        monster.Stop();
        monster.StopPatrol();
    }
    
    async ETTask InitTaskBar()
    {
        // This guard stops repeat calls from creating a second bar, but only after an earlier
        // creation has finished and assigned the field.
        if (this.taskBar != null) return;
        
        var taskBar = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<UIGuideTaskItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/UIGuideTaskItem.prefab", autoFollowRoot, float.MaxValue,
            new Vector3(0, 0, 0));

        this.taskBar = taskBar;
    }

    async ETTask InitTaskDesc()
    {
        if (this.taskDesc != null) return;
        
        var taskDesc = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<UIGuideTaskDescItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/UIGuideTaskDescItem.prefab", autoFollowRoot, float.MaxValue,
            new Vector3(0, 0, 0));

        this.taskDesc = taskDesc;
        // The description is initialised for the current task group and stays hidden until the
        // click area is pressed.
        this.taskDesc.InitView(GameEntity.DataCtrl.Guide.CurTaskGroupID);
        this.taskDesc.Show(false);
    }

    void ShowTaskDesc()
    {
        taskDesc?.Show(true);
    }
    
    void WreckageDisapear()
    {
        // Enumerating a Transform visits only its direct children, and each one needs a
        // SpriteRenderer to fade over one second.
        foreach (Transform item in wreckage)
        {
            item.GetComponent<SpriteRenderer>().DOFade(0f, 1f);
        }
    }

    void OnAreaClick(PointerEventData pointEventData)
    {
        ShowTaskDesc();
    }
    
    async ETTask Show1_3_2Anim()
    {
        // The soldiers are frozen before the mage spawns so that the bullets aim at targets that
        // are standing still.
        for (int i = 0; i < this.skeletonSoldiers.Count; i++)
        {
            StopGuideMonster(this.skeletonSoldiers[i]);
        }
        
        var mage = await GameEntity.Character.CreateAdventurer(magePos.position, AdventurerType.Mage);
        mage.StopBehavior();
        mage.AddGear(31000);

        var effect = await GameEntity.EffectCtrl.PlayAsync<EffectController>(EffectEnum.GuideFade,
            mage.transform.position, default, default, null, mage.transform);

        await new WaitForSeconds(1);

        // The callback fires one bullet per soldier, and each bullet's hit callback starts that
        // soldier's Death.
        mage.PlayAttackAnimationAnyway((() =>
        {
            for (int i = 0; i < this.skeletonSoldiers.Count; i++)
            {
                var target = this.skeletonSoldiers[i];

                GameEntity.Bullet.CreateBulletByEquipId(31000, mage.BulletFirePosition, target.HitTrans,
                        () => { target.Death().Coroutine(); })
                    .Coroutine();
            }
        })).Coroutine();

        // The mage fades and the effect hides 0.25s after the attack starts, and the mage is
        // released one second later.
        await new WaitForSeconds(0.25f);

        mage.FadeOut();
        effect.Hide();
        
        await new WaitForSeconds(1);

        GameEntity.Character.ReleaseCharacter(mage);
    }
    
    //1_3_3任务组入口
    async ETTask Show1_3_3Anim()
    {
        // Timeline: repair effect, then the furnace swap after 1s, then the upgrade effect at
        // double scale, then after 0.75s the unlock window with ID 103 opens and the real forging
        // furnace replaces the new-furnace sprite.
        GameEntity.EffectCtrl.Play(EffectEnum.Fix, oldFurnace.position);

        await new WaitForSeconds(1);

        oldFurnace.SetActive(false);
        newFurnace.SetActive(true);

        GameEntity.EffectCtrl.Play(EffectEnum.DeviceUpgrade, FurnaceClickPos.position, Vector3.one * 2);

        await new WaitForSeconds(0.75f);

        GameEntity.UICtrl.OpenWindow<UIGuideUnlockSystemWindow>(win => { win.InitView(103); });

        newFurnace.SetActive(false);
        forgingFurnace.SetActive(true);
    }

    void FewFurnaceFly()
    {
        //飞向锻造炉标签
        newFurnace.gameObject.SetLayerRecursively(LayerMask.NameToLayer("UI"));
        // The sprite is moved to the UI layer and the FX sorting layer so it renders with the UI
        // camera while it flies.
        newFurnace.GetComponent<SpriteRenderer>().sortingLayerID = SortingLayer.NameToID("FX");
        //挪到
        newFurnace.transform.position = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(FurnaceClickPos.position);

        // If UIBottomWindow is not open, the target falls back to Vector3.zero.
        var pos = GameEntity.UICtrl.GetOpenWindow<UIBottomWindow>()?.GetGearBagTabPosition() ?? Vector3.zero;

        var seq = DOTween.Sequence();
        seq.Append(newFurnace.DOMove(pos, 1.25f));
        // Join runs the shrink to 0.15 at the same time as the 1.25s move, not after it.
        seq.Join(newFurnace.DOScale(0.15f, 1.25f));

        seq.OnComplete(() => { newFurnace.SetActive(false); });
    }

    [EventBinding("Event_Guide_StartGroup")]
    void OnStartGuideGroup(BaseEventArgs args)
    {
        var groupID = (args as EventArgsOne<int>).param1;
        if (groupID == 1032)
        {
            this.Show1_3_2Anim().Coroutine();
        }
        else if (groupID == 1033)
        {
            this.Show1_3_3Anim().Coroutine();
        }
    }

    [EventBinding("GuideTask_TaskGroup_Start")]
    void OnTaskGroupStart(BaseEventArgs args)
    {
        InitTaskAutoFollow();
    }
    
    [EventBinding("Event_Guide_FinishGroup")]
    void OnGuideGroupFinish(BaseEventArgs args)
    {
        // The null-conditional makes groupID an int?, so arguments of another type compare unequal
        // to 1033 and are ignored.
        var groupID = (args as EventArgsOne<int>)?.param1;
        // Destroying the object runs OnDestroy, which hides and clears the task bar and
        // description.
        if (groupID == 1033)
            Destroy(this.gameObject);
    }
}
