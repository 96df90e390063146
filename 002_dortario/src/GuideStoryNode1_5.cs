/*
 * Runs the Story1-5 scene: a click area that reveals the task description, a magic circle, and a
 * hidden box that unlocks the next story sub-menu. Awake hides hideNode when group 1052 is
 * complete or guides are skipped. Otherwise it wires the box callback, hides the box, builds task
 * UI and subscribes to guide events. When group 1052 starts, the task UI is removed and the circle
 * plays its change animation; ShowBox then reveals the box and hides the click area. Clicking the
 * box hides hideNode and opens the unlock window.
 */
using Dortario.Framework;
using ET;
using UnityEngine;
using UnityEngine.EventSystems;

public class GuideStoryNode1_5 : MonoBehaviour
{
    private GuideStoryMagicCircle1_5 magicCircle;
    
    private GuideStoryBox1_5 box;

    
    private BaseColliderClick clickArea;


    private UIGuideTaskItem_AutoFollow taskBar;
    private UIGuideTaskDescItem_AutoFollow taskDesc;
    
    
    private Transform autoFollowRoot;
    private Transform hideNode;
    private void Awake()
    {
        hideNode = transform.Find("hideNode");
        
        // The early return skips all lookups and listener registration, leaving magicCircle, box
        // and clickArea null.
        if (GameEntity.DataCtrl.Guide.IsGroupComplete(1052) || GameEntity.GuideCtrl.IsJumpGuide)
        {
            hideNode.SetActive(false);
            return;
        }
        
        clickArea = transform.Find("hideNode/ClickArea").GetComponent<BaseColliderClick>();
        if (clickArea != null)
        {
            clickArea.SetClickAction(OnAreaClick);
        }
        
        magicCircle = GetComponentInChildren<GuideStoryMagicCircle1_5>();
        box = GetComponentInChildren<GuideStoryBox1_5>();
        if (box != null)
        {
            // Runs from the box's click after the box hides itself; it hides the whole scene and
            // opens the 1-5 unlock window.
            box.SetCallback(() =>
            {
                hideNode.SetActive(false);
                GameEntity.UICtrl.OpenWindow<UIGuideUnlockSystemWindow>(win => win.InitView(UnlockSystemEnum.StorySubMenu1_5));
            });
            // The box stays hidden until ShowBox runs after the circle's change animation.
            box.SetActive(false);
        }

        autoFollowRoot = transform.Find("hideNode/AutoFollowRoot");
        InitTaskAutoFollow();

        GameEntity.EventCtrl.AddListener("GuideTask_TaskGroup_Start", OnTaskGroupIDChange);
        GameEntity.EventCtrl.AddListener("Event_Guide_FinishGroup", OnFinshGroup);
        GameEntity.EventCtrl.AddListener("Event_Guide_StartGroup", OnStartGroup);
    }
    
    /// <summary>
    /// Besides Unity calling this on destroy, OnFinshGroup calls it directly to unsubscribe as soon
    /// as group 1052 ends.
    /// </summary>
    private void OnDestroy()
    {
        GameEntity.EventCtrl.RemoveListener("GuideTask_TaskGroup_Start", OnTaskGroupIDChange);
        GameEntity.EventCtrl.RemoveListener("Event_Guide_FinishGroup", OnFinshGroup);
        GameEntity.EventCtrl.RemoveListener("Event_Guide_StartGroup", OnStartGroup);
    }

    private void InitTaskAutoFollow()
    {
        // Nothing is created while no task group (ID 0 or less) is active.
        if (GameEntity.DataCtrl.Guide.CurTaskGroupID > 0)
        {
            InitTaskBar().Coroutine();
            InitTaskDesc().Coroutine();
        }
    }

    private void ShowBox()
    {
        if (box != null)
        {
            box.SetActive(true);
        }
        
        if (clickArea != null)
        {
            clickArea.SetActive(false);
        }
    }
    

    private void OnAreaClick(PointerEventData pointEventData)
    {
        ShowTaskDesc();
    }
    
    private void ShowTaskDesc()
    {
        taskDesc?.Show(true);
    }
    
    private async ETTask InitTaskBar()
    {
        if (taskBar != null)
        {
            return;
        }
        var ui = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<UIGuideTaskItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/UIGuideTaskItem.prefab", autoFollowRoot);
        taskBar = ui;
    }

    private async ETTask InitTaskDesc()
    {
        if (taskDesc != null)
        {
            return;
        }
        var ui = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<UIGuideTaskDescItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/UIGuideTaskDescItem.prefab", autoFollowRoot);
        taskDesc = ui;
        taskDesc.InitView(GameEntity.DataCtrl.Guide.CurTaskGroupID);
        taskDesc.Show(false);
    }
    
    private void OnTaskGroupIDChange(BaseEventArgs args)
    {
        InitTaskAutoFollow();
    }
    
    private void OnFinshGroup(BaseEventArgs args)
    {
        int id = (args as EventArgsOne<int>).param1;

        if (id != 1052)
        {
            return;
        }
        
        OnDestroy();
    }
    
    private void OnStartGroup(BaseEventArgs args)
    {
        int id = (args as EventArgsOne<int>).param1;
        if (id == 1052)
        {
            // This requires clickArea and magicCircle from Awake. The task UI is hidden and its
            // fields cleared so a later task-group event can rebuild it.
            clickArea.SetActive(false);
            taskBar?.Hide();
            taskDesc?.Hide();
            taskBar = null;
            taskDesc = null;
            // ShowBox runs only after the one-shot change animation completes and its guide check
            // has run.
            magicCircle.PlayChangeAnim(ShowBox);
        }
        
    }
}
