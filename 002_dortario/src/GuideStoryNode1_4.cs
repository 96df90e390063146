/*
 * Stages the Story1-4 roadside scene with a bear, a carriage and a merchant NPC, plus a floating
 * task bar and description tied to the current task group. Awake hides the whole node when group
 * 1042 is complete or guides are skipped; otherwise it caches children and registers four guide
 * listeners. Starting group 1041 shows the merchant's help bubble. Starting 1042 removes the task
 * UI and spawns a warrior that walks to the bear and attacks; the bear then leaves and the
 * carriage fades back in. Finishing 1042 sends the carriage off and removes the listeners.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GuideStoryNode1_4 : MonoBehaviour
{
    private GuideMonster guideBear;
    private SkeletonAnimation carriage;
    private GuideNPC businessmen;

    
    private UIGuideTaskItem_AutoFollow taskBar;
    private UIGuideTaskDescItem_AutoFollow taskDesc;
    private Transform autoFollowRoot;
    private Transform adventurerNode;
    
    private BaseColliderClick clickArea;

    private Adventurer archer;
    private void Awake()
    {
        // A completed group 1042 or a skipped guide means the scene is over; returning here also
        // skips listener registration, so nothing needs removing later.
        if (GameEntity.DataCtrl.Guide.IsGroupComplete(1042) || GameEntity.GuideCtrl.IsJumpGuide)
        {
            gameObject.SetActive(false);
            return;
        }
        
        guideBear = GetComponentInChildren<GuideMonster>();

        // The children "baima", "baima/#/shangren" and "ClickArea" must exist. Find returns null
        // for a missing path, and the following GetComponent call then throws.
        carriage = transform.Find("baima").GetComponent<SkeletonAnimation>();

        businessmen = transform.Find("baima/#/shangren").GetComponentInChildren<GuideNPC>();

        clickArea = transform.Find("ClickArea").GetComponent<BaseColliderClick>();
        if (clickArea != null)
        {
            clickArea.SetClickAction(OnAreaClick);
        }
        
        autoFollowRoot = transform.Find("AutoFollowRoot");
        adventurerNode = transform.Find("AdventurerNode");
        
        
        // Task UI is built now if a task group is already running; otherwise
        // GuideTask_TaskGroup_Start builds it later.
        InitTaskAutoFollow();
        
        GameEntity.EventCtrl.AddListener("GuideTask_TaskGroup_Start", OnTaskGroupIDChange);
        GameEntity.EventCtrl.AddListener("Event_Guide_FinishGuide", OnFinishGuide);
        GameEntity.EventCtrl.AddListener("Event_Guide_StartGroup", OnStartGuideGroup);
        GameEntity.EventCtrl.AddListener("Event_Guide_FinishGroup", OnFinishGuideGroup);
    }

    private void Start()
    {
        if (guideBear != null)
        {
            // The bear takes no clicks here; its exit is driven by the end of
            // CreateAdventurerAttack.
            guideBear.IsCanClick = false;
            
            guideBear.OnShow(5).Coroutine();
        }
        
        if (carriage != null)
        {
            carriage.Play("idle", 0, true);
        }

        if (businessmen != null)
        {
            businessmen.ShowSelf();
            businessmen.SetAIPathDisable();
        }
    }

    /// <summary>
    /// Runs at the end of the warrior sequence, not from a click. It sends the bear away, hides the
    /// carriage and merchant behind smoke, then repositions them and fades them back in.
    /// </summary>
    private void OnClickBear()
    {
        Transform trans = guideBear.transform;
        // The target is 10 world units right at the same height; a bear at x=3 heads for x=13.
        guideBear.Go(new Vector2(guideBear.transform.position.x + 10, trans.position.y));
        
        GameEntity.EffectCtrl.Play(EffectEnum.Smoke_2, carriage.transform.position - Vector3.right * 2, Vector3.one * 5, Vector3.zero, null, true, 0.5f);
        // Setting alpha to zero hides both skeletons, so the move in the delayed step happens out
        // of sight under the smoke.
        carriage.skeleton.A = 0;
        businessmen.GetSkeletonAnimation().skeleton.A = 0;
            
        GameEntity.TimerCtrl.Delay(0.5f, () =>
        {
            // After 0.5 s the carriage is set to local y 2.8 and the merchant to its parent's
            // origin. Both then tween from alpha 0 to 1 over one second, and a smile emoji
            // appears.
            carriage.transform.SetLocalPositionY(2.8f);
            businessmen.transform.localPosition = Vector3.zero;
            var npcSkeleton = businessmen.GetSkeletonAnimation();
            DOTween.To(() => carriage.skeleton.A, x => carriage.skeleton.A = x, 1, 1);
            DOTween.To(() => npcSkeleton.skeleton.A, x => npcSkeleton.skeleton.A = x, 1, 1);

            ShowEmojiSmile().Coroutine();
        });
        
        
        // This runs immediately rather than inside the delay, so the guide advances while the
        // fade-in is still pending.
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.StoryObjClicked);
    }
    
    /// <summary>
    /// This is not a Unity message; only OnFinishGuideGroup calls it, when group 1042 ends.
    /// </summary>
    private void OnDispose()
    {
        GameEntity.EventCtrl.RemoveListener("GuideTask_TaskGroup_Start", OnTaskGroupIDChange);
        GameEntity.EventCtrl.RemoveListener("Event_Guide_FinishGuide", OnFinishGuide);
        GameEntity.EventCtrl.RemoveListener("Event_Guide_StartGroup", OnStartGuideGroup);
        GameEntity.EventCtrl.RemoveListener("Event_Guide_FinishGroup", OnFinishGuideGroup);
    }

    private async ETTask ShowEmojiSmile()
    {
        // Loads the say-item prefab asynchronously and anchors it to the merchant with a (0,1,0)
        // offset; it then shows a smile for 2 seconds.
        var emoji = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<SayItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/SayItem.prefab", businessmen.transform, float.MaxValue, new Vector3(0, 1, 0), default(Vector3), "Default");
        await emoji.OnShow(EmojiType.Smile, 2f);
    }
    
    private void ShowEmojiCry()
    {
        // The help bubble stays for 2 seconds, after which the merchant returns to a looping idle.
        businessmen.ShowHelp();
        
        GameEntity.TimerCtrl.Delay(2, () =>
        {
            businessmen.HideHelp();
            businessmen.PlayAnimation(CharacterAnim.Idle, true);
        });
    }
    
    private void CarriageLeave()
    {
        if(carriage == null) return;
        carriage.Play("walk", 0, true);
        // The carriage walks to world x 12.58 over 3 seconds, and then the whole node is
        // deactivated.
        carriage.transform.DOMoveX(12.58f, 3f).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }
    
    private async ETTask CreateAdventurerAttack()
    {
        archer = await GameEntity.Character.CreateAdventurer(adventurerNode.position, AdventurerType.Warrior);
        
        // Scripted sequence: stop its behaviour, equip gear 11001, attach the archer attack effect
        // to its transform, then walk to a point 0.2 units left of the bear.
        archer.StopBehavior();
        archer.AddGear(11001);
        EffectController effect = await GameEntity.EffectCtrl.PlayAsync<EffectController>(EffectEnum.Archer_Attack, archer.transform.position, Vector3.one, Vector3.zero, null, archer.transform);
        
        // 然后走到指定位置，攻击
        
        archer.Go((Vector3)guideBear.transform.position - Vector3.right * 0.2f);
        // The wait ends within 0.3 units of the bear; since the goal is 0.2 units short of the
        // bear, it ends near arrival.
        await new WaitUntil(() => Vector3.Distance(guideBear.transform.position, archer.transform.position) <= 0.3f);

        // The rest runs in 0.25 s steps: start the forced attack without awaiting it, fade the
        // warrior and hide the effect, release the character, then run the bear's exit.
        await new WaitForSeconds(0.25f);
        archer.GetModule<CombatModule>().ForceAttack(guideBear.GetModule<CombatModule>()).Coroutine();
        await new WaitForSeconds(0.25f);
        archer.FadeOut();
        effect.Hide();
        await new WaitForSeconds(0.25f);
        GameEntity.Character.ReleaseCharacter(archer);
        
        OnClickBear();
    }
    
    private void OnFinishGuide(BaseEventArgs args)
    {
        string guideID = (args as EventArgsOne<string>).param1;

        // Only the end of Story1-4_6 opens the unlock window for this story's sub-menu.
        if (guideID == "Story1-4_6")
        {
            GameEntity.UICtrl.OpenWindow<UIGuideUnlockSystemWindow>(win => win.InitView(UnlockSystemEnum.StorySubMenu1_4));
        }
    }
    
    private void OnFinishGuideGroup(BaseEventArgs args)
    {
        int id = (args as EventArgsOne<int>).param1;

        if (id != 1042)
        {
            return;
        }
        
        // Group 1042 ending sends the carriage away, which later disables the node, and
        // unregisters all four listeners.
        CarriageLeave();
        
        OnDispose();
    }

    private void OnStartGuideGroup(BaseEventArgs args)
    {
        EventArgsOne<int> eventArgs = args as EventArgsOne<int>;
        // Group 1041 only plays the merchant's help bubble; group 1042 tears down the task UI and
        // starts the warrior sequence.
        if (eventArgs.param1 == 1041)
        {
            ShowEmojiCry();
        }
        else if (eventArgs.param1 == 1042)
        {
            // After Hide, the fields are nulled so that a later task-group event can create fresh
            // items.
            clickArea.SetActive(false);
            taskBar?.Hide();
            taskDesc?.Hide();
            taskBar = null;
            taskDesc = null;
            
            CreateAdventurerAttack().Coroutine();
        }
        
    }

    private async ETTask InitTaskBar()
    {
        // Once a bar exists, repeated task-group events reuse it instead of creating another.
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
        // The description is filled for the current task group and starts hidden; clicking the
        // area reveals it.
        taskDesc.InitView(GameEntity.DataCtrl.Guide.CurTaskGroupID);
        taskDesc.Show(false);
    }
    
    private void OnAreaClick(PointerEventData pointEventData)
    {
        ShowTaskDesc();
    }
    
    private void ShowTaskDesc()
    {
        // taskDesc is null until its load finishes or after group 1042 clears it; a click then does
        // nothing.
        taskDesc?.Show(true);
    }
    
    private void InitTaskAutoFollow()
    {
        // A task group ID of 0 or less means no task is running, so no task UI is created.
        if (GameEntity.DataCtrl.Guide.CurTaskGroupID > 0)
        {
            InitTaskBar().Coroutine();
            InitTaskDesc().Coroutine();
        }
    }
    
    private void OnTaskGroupIDChange(BaseEventArgs args)
    {
        InitTaskAutoFollow();
    }
}
