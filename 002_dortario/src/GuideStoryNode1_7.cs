/*
 * Drives the chapter 1-7 story scene. Awake disables the object at once if group Story1_7_2 is
 * complete or the guide is being skipped; otherwise it gathers the NPCs, idol, idol dialog bubble,
 * portal and click area, and builds the task UI. Guide events then run the sequence. Starting
 * Story1_7_1 removes the character, gathering point and warehouse and plays the idol change. Guide
 * step "Story1-7_7" opens the portal and walks the NPCs in. Finishing Story1_7_1 destroys the
 * object. Task group events create or tear down the task bar and description.
 */
using UnityEngine;
using Dortario.Framework;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;
using ET;
using Spine;
using Spine.Unity;

public class GuideStoryNode1_7 : MonoEventBinder
{
    private bool showStory = true;
    
    private GuideNPC npc1;
    private GuideNPC npc2;
    private GuideNPC npc3;
    private BaseColliderClick clickArea;
    
    //UI引导
    private Transform autoFollowRoot;
    private UIGuideTaskItem_AutoFollow taskBar;
    private UIGuideTaskDescItem_AutoFollow taskDesc;
    
    private SkeletonAnimation spineIdol;
    private SkeletonAnimation spineDialog;
    private SkeletonAnimation portal;

    //动画Name
    private const string ANIM_IDOLE_OLD = "idle_01";
    private const string ANIM_IDOLE_NEW = "idle_02";
    private const string ANIM_IDOLE_FIX = "change";
    
    #region 生命周期

    protected override void Awake()
    {
        base.Awake();
        if (GameEntity.DataCtrl.Guide.IsGroupComplete(GuideGroupEnum.Story1_7_2) || GameEntity.GuideCtrl.IsJumpGuide)
        {
            showStory = false;
            gameObject.SetActive(false);
            return;
        }
        npc1 = transform.Find("NPC1").GetComponent<GuideNPC>();
        npc2 = transform.Find("NPC2").GetComponent<GuideNPC>();
        npc3 = transform.Find("NPC3").GetComponent<GuideNPC>();
        spineIdol = transform.Find("Idol/SpineIdol").GetComponent<SkeletonAnimation>();
        spineDialog = spineIdol.transform.Find("SpineDialog").GetComponent<SkeletonAnimation>();
        portal = transform.Find("Portal").GetComponent<SkeletonAnimation>();
        
        clickArea = transform.Find("ClickArea").GetComponent<BaseColliderClick>();
        clickArea.SetClickAction(OnAreaClick);
        
        //UI引导
        autoFollowRoot = transform.Find("AutoFollowRoot");
        InitTaskAutoFollow();
    }

    private void Start()
    {
        // When Awake skipped the setup, none of the fields are assigned, so everything below would
        // hit null.
        if (!showStory)
        {
            return;
        }
        spineDialog.SetActive(false);
        // The NPC shows are started without awaiting and the NPCs hidden right after, so they are
        // loaded but invisible until the portal sequence reactivates them.
        npc1.OnShow(1).Coroutine();
        npc2.OnShow(2).Coroutine();
        npc3.OnShow(3).Coroutine();
        npc1.SetActive(false);
        npc2.SetActive(false);
        npc3.SetActive(false);
        spineIdol.Play(ANIM_IDOLE_OLD, 0, true);
        portal.SetActive(false);
    }

    /// <summary>
    /// Hides the task UI and drops the references so later events find null and skip them.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        taskBar?.Hide();
        taskDesc?.Hide();
        taskBar = null;
        taskDesc = null;
    }
    #endregion

    #region 任务指引

    /// <summary>
    /// Creates nothing unless a task group is active; the bar and description are started together
    /// rather than one after the other.
    /// </summary>
    private void InitTaskAutoFollow()
    {
        if (GameEntity.DataCtrl.Guide.CurTaskGroupID > 0)
        {
            InitTaskBar().Coroutine();
            InitTaskDesc().Coroutine();
        }
    }

    async ETTask InitTaskBar()
    {
        if (taskBar != null)
        {
            return;
        }
        
        taskBar = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<UIGuideTaskItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/UIGuideTaskItem.prefab", 
            autoFollowRoot,float.MaxValue,
            new Vector3(0, 0f, 0));
    }

    /// <summary>
    /// The description is initialized for the current task group and first shown with Show(false);
    /// tapping the click area later calls Show(true).
    /// </summary>
    async ETTask InitTaskDesc()
    {
        if (taskDesc != null)
        {
            return;
        }
         
        taskDesc = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<UIGuideTaskDescItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/UIGuideTaskDescItem.prefab", 
            autoFollowRoot,float.MaxValue);
        
        taskDesc.InitView(GameEntity.DataCtrl.Guide.CurTaskGroupID);
        taskDesc.Show(false);
    }

    private void ShowTaskDesc()
    {
        // A click before InitTaskDesc has finished or after the group ended does nothing.
        taskDesc?.Show(true);
    }

    private void OnAreaClick(PointerEventData pointEventData)
    {
        ShowTaskDesc();
    }
    #endregion
    
    /// <summary>
    /// 开门诡异之门
    /// </summary>
    async ETTask PlayEnterToPortalAnim()
    {
        // Timeline: the portal appears at 0 s, the NPCs go in at 1 s, 1.25 s and 1.5 s, and each
        // takes 2 s to arrive, so the last one vanishes at about 3.5 s.
        portal.SetActive(true);
        portal.Play("appear", 0, false).OnComplete(_ =>
        {
            portal.Play("idle", 0, true);
        });
        
        await new WaitForSeconds(1f);
        npc1.SetActive(true);
        npc2.SetActive(true);
        npc3.SetActive(true);
        NPCEnterPortal(npc1);
        await new WaitForSeconds(0.25f);
        NPCEnterPortal(npc2);
        await new WaitForSeconds(0.25f);
        NPCEnterPortal(npc3);
    }
    
    private void NPCEnterPortal(GuideNPC npc)
    {
        // Each NPC is sent to 1 unit below the portal's position and deactivated on arrival, while
        // the walk animation loops along the way.
        npc.transform.DOMove(portal.transform.position - Vector3.up * 1f, 2f)
            .OnComplete(() => npc.SetActive(false));
        npc.PlayAnimation(CharacterAnim.Walk, true); 
    }

    async ETTask PlayFixIdolAnim()
    {
        // The "change" animation plays once, then hands over to the looping new idle; the dialog
        // bubble appears 2 s after the start.
        spineIdol.Play(ANIM_IDOLE_FIX, 0, false).OnComplete(_ =>
        {
            spineIdol.Play(ANIM_IDOLE_NEW, 0, true);
        });
        
        await new WaitForSeconds(2f);
        spineDialog.SetActive(true);
        spineDialog.Play("idle", 0, true);
    }
    
    #region 事件绑定

    [EventBinding("GuideTask_TaskGroup_Start")]
    private void OnTaskGroupStart(BaseEventArgs args)
    {
        InitTaskAutoFollow();
    }
    
    [EventBinding("GuideTask_TaskGroup_End")]
    private void OnTaskGroupEnd(BaseEventArgs args)
    {
        taskBar?.Hide();
        taskDesc?.Hide();
        taskBar = null;
        taskDesc = null;
    }

    [EventBinding("Event_Guide_FinishGroup")]
    private void OnGuideGroupFinish(BaseEventArgs args)
    {
        // The payload must be an int group id; other payload types are ignored. Only Story1_7_1
        // destroys this object, which in turn runs OnDestroy to hide the task UI.
        if (args is EventArgsOne<int> evt)
        {
            if (evt.param1 == (int)GuideGroupEnum.Story1_7_1)
            {
                Destroy(gameObject);
            }
        }
    }

    [EventBinding("Event_Guide_StartGroup")]
    private void OnGuideGroupStart(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> evt)
        {
            if (evt.param1 == (int)GuideGroupEnum.Story1_7_1)
            {
                //主角, 火堆，仓库，消失
                GameEntity.Character.Dispose();
                GameEntity.GatheringPoint.Dispose();
                GameEntity.Warehouse.Dispose();
                
                //铃铛改为开门
                PlayFixIdolAnim().Coroutine();
            }
        }
    }

    [EventBinding("Event_Guide_StartGuide")]
    private void OnGuideStart(BaseEventArgs args)
    {
        // Guide steps are matched by their string id; only "Story1-7_7" starts the portal
        // sequence, hiding the idol's dialog bubble first.
        if (args is EventArgsOne<string> evt)
        {
            if (evt.param1 == "Story1-7_7")
            {
                //主角接近诡异之门，对NPC说话
                spineDialog.SetActive(false);
                PlayEnterToPortalAnim().Coroutine();
            }

        }
    }
    #endregion
}
