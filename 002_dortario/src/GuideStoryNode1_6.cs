/*
 * Runs the scripted guide scene for the Node1_6 group, unless that group is already complete or
 * guides are being skipped, in which case the object deactivates itself in Awake. Awake finds the
 * scene's children, wires the click area and subscribes to three guide events. Start brings the
 * bear in and loops its attack, and each Spine "attack" event makes the trunk play "hit". While a
 * task group is active, a task bar and a hidden description are loaded under AutoFollowRoot, and
 * clicks show the description. When Node1_6 starts, a warrior is spawned to drive the bear away,
 * and when it finishes, an unlock window opens and OnDispose tears down listeners, widgets and the
 * skeleton hook.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using Dortario.Framework;
using ET;

public class GuideStoryNode1_6 : MonoBehaviour
{
    private BaseColliderClick clickArea;
    private UIGuideTaskItem_AutoFollow taskBar;
    private UIGuideTaskDescItem_AutoFollow taskDesc;
    private Transform autoFollowRoot;
    private Transform adventurerNode;
    private GuideMonster guideBear;
    private SkeletonAnimation trunk;
    private SkeletonAnimation helpSpine;
    private Adventurer archer;

    private void Awake()
    {
        if (GameEntity.DataCtrl.Guide.IsGroupComplete((int)GuideGroup.Node1_6) || GameEntity.GuideCtrl.IsJumpGuide)
        {
            gameObject.SetActive(false);
            return;
        }
        guideBear = transform.Find("bear").GetComponent<GuideMonster>();
        clickArea = transform.Find("ClickArea").GetComponent<BaseColliderClick>();
        if (clickArea != null)
        {
            clickArea.SetClickAction(OnAreaClick);
        }
        autoFollowRoot = transform.Find("AutoFollowRoot");
        adventurerNode = transform.Find("AdventurerNode");
        trunk = transform.Find("shugan").GetComponent<SkeletonAnimation>();
        helpSpine = transform.Find("helpSpine").GetComponent<SkeletonAnimation>();
        // Called before subscribing, so a task group that is already running gets its widgets now,
        // and later groups arrive through the GuideTask_TaskGroup_Start event.
        InitTaskAutoFollow();
        // Listeners live until OnFinishGroup for Node1_6 calls OnDispose, or until OnDestroy.
        GameEntity.EventCtrl.AddListener($"GuideTask_TaskGroup_Start", OnTaskGroupIDChange);
        GameEntity.EventCtrl.AddListener($"Event_Guide_StartGroup", OnStartGroup);
        GameEntity.EventCtrl.AddListener($"Event_Guide_FinishGroup", OnFinishGroup);
    }

    private void OnDestroy()
    {
        GameEntity.EventCtrl.RemoveListener("GuideTask_TaskGroup_Start", OnTaskGroupIDChange);
        GameEntity.EventCtrl.RemoveListener($"Event_Guide_StartGroup", OnStartGroup);
        GameEntity.EventCtrl.RemoveListener($"Event_Guide_FinishGroup", OnFinishGroup);
    }

    private void Start()
    {
        if (guideBear != null)
        {
            InitGuideBear().Coroutine();
        }
        if (helpSpine != null)
        {
            // Loops the "start" animation until CreateAdventurerAttack deactivates this object.
            helpSpine.Play("start", 0, true);
        }
    }

    /// <summary>
    /// Hooked onto the bear's skeleton in InitGuideBear and unhooked in OnDispose, so the trunk's
    /// one-shot "hit" stays in step with the bear's looping attack.
    /// </summary>
    private void OnRefreshEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "attack" && trunk != null)
        {
            trunk.Play("hit", 0, false);
        }
    }

    private void InitTaskAutoFollow()
    {
        // A group ID of 0 or less means no active task group, so no widgets are created.
        if (GameEntity.DataCtrl.Guide.CurTaskGroupID > 0)
        {
            InitTaskBar().Coroutine();
            InitTaskDesc().Coroutine();
        }
    }

    private void OnAreaClick(PointerEventData pointEventData)
    {
        ShowTaskDesc();
    }

    private void ShowTaskDesc()
    {
        // A click before the async load completes, or after dispose, finds taskDesc null and
        // does nothing.
        taskDesc?.Show(true);
    }

    private async ETTask InitTaskBar()
    {
        // Skips creation when a bar already exists, for example when the task-group event fires
        // again.
        if (taskBar != null)
        {
            return;
        }
        UIGuideTaskItem_AutoFollow guideBar = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<UIGuideTaskItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/UIGuideTaskItem.prefab", autoFollowRoot, float.MaxValue, new Vector3(0f, 0f, 0f), default(Vector3), "Default");
        taskBar = guideBar;
    }

    private async ETTask InitTaskDesc()
    {
        if (taskDesc != null)
        {
            return;
        }
        UIGuideTaskDescItem_AutoFollow guideBar = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<UIGuideTaskDescItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/UIGuideTaskDescItem.prefab", autoFollowRoot, float.MaxValue, new Vector3(0f, 0f, 0f), default(Vector3), "Default");
        taskDesc = guideBar;
        // Bound to the group ID current when loading completes, and kept hidden until ShowTaskDesc
        // is called.
        taskDesc.InitView(GameEntity.DataCtrl.Guide.CurTaskGroupID);
        taskDesc.Show(false);
    }

    private void OnTaskGroupIDChange(BaseEventArgs args)
    {
        InitTaskAutoFollow();
    }


    private void OnStartGroup(BaseEventArgs args)
    {
        int _type = (args as EventArgsOne<int>).param1;
        if (_type == (int)GuideGroup.Node1_6)
        {
            CreateAdventurerAttack().Coroutine();
        }
    }

    private async ETTask InitGuideBear()
    {
        guideBear.IsCanClick = false;
        // The looping attack, and with it the trunk hits, only starts after OnShow completes.
        await guideBear.OnShow(5);
        guideBear.PlayAnim("attack", true, null);
        guideBear.AddSkeletonEvent(OnRefreshEvent);
    }

    private async ETTask CreateAdventurerAttack()
    {
        // Spawns a warrior at AdventurerNode and stops its own behaviour so that only this
        // sequence moves it.
        Adventurer adventurer = await GameEntity.Character.CreateAdventurer(adventurerNode.position, AdventurerType.Warrior);
        archer = adventurer;
        archer.StopBehavior();
        archer.AddGear(11001);
        // The trail effect is parented to the warrior, and its controller is kept so it can be
        // hidden once the warrior fades.
        var controller = await GameEntity.EffectCtrl.PlayAsync<EffectController>(EffectEnum.Bear_Trail, archer.transform.position, Vector3.zero, Vector3.zero, null, archer.transform, false, float.MaxValue);
        // Stands 1.2 units right of the bear, and the wait below ends once the warrior is within
        // 0.3 units of that point.
        var targetPos = guideBear.transform.position + Vector3.right * 1.2f;
        archer.Go(targetPos);
        await new WaitUntil(() => Vector3.Distance(targetPos, archer.transform.position) <= 0.3f);
        await new WaitForSeconds(0.25f);
        // The attack is started but not awaited, and the sequence continues on its own timer.
        archer.GetModule<CombatModule>().ForceAttack(guideBear.GetModule<CombatModule>()).Coroutine();
        await new WaitForSeconds(0.2f);
        // This holds the Transform itself, so the y read below is the bear's position at that
        // later moment.
        var curGuideBearPos = guideBear.transform;
        helpSpine.SetActive(false);
        await new WaitForSeconds(0.25f);
        // Sends the bear 10 units to the right at its current height, while the warrior fades and
        // its trail hides.
        guideBear.Go(new Vector2(guideBear.transform.position.x + 10, curGuideBearPos.position.y));
        archer.FadeOut();
        controller.Hide();
        await new WaitForSeconds(0.25f);
        // Runs after the 0.25 s wait so that the fade can play before the character is released.
        GameEntity.Character.ReleaseCharacter(archer);
    }


    private void OnFinishGroup(BaseEventArgs args)
    {
        int _type = (args as EventArgsOne<int>).param1;
        if (_type == (int)GuideGroup.Node1_6)
        {
            // The window is requested before OnDispose clears the widgets and listeners.
            GameEntity.UICtrl.OpenWindow<UIGuideUnlockSystemWindow>((win) =>
            {
                win.InitView(106);
            });
            OnDispose();
        }
    }

    private void OnDispose()
    {
        GameEntity.EventCtrl.RemoveListener("GuideTask_TaskGroup_Start", OnTaskGroupIDChange);
        GameEntity.EventCtrl.RemoveListener($"Event_Guide_StartGroup", OnStartGroup);
        GameEntity.EventCtrl.RemoveListener($"Event_Guide_FinishGroup", OnFinishGroup);
        taskBar?.Hide();
        taskDesc?.Hide();
        taskBar = null;
        taskDesc = null;
        guideBear.RemoveSkeletonEvent(OnRefreshEvent);
    }
}
