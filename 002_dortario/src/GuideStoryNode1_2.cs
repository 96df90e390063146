/*
 * Plays the opening story scene for guide groups 1021 and 1022. Two wolves and a vulture attack on
 * a timer while an NPC waits. When group 1022 starts, spawned archers strike the monsters and fade
 * out. Awake disables the scene if Story1_2_2 is complete or guides are skipped; otherwise it
 * finds children by name, and Start shows the characters. Task follower UI tracks autoFollowRoot
 * while a task group is active. When group 1022 finishes, the scene is destroyed, an unlock window
 * opens, and a clickable box that hires the employee is placed.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Spine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Event = Spine.Event;
using Random = UnityEngine.Random;
using DG.Tweening;
using static GameEventDefines;

public class GuideStoryNode1_2 : MonoEventBinder
{
    /// <summary>
    /// Start returns at once when this is false.
    /// </summary>
    private bool showStory = true;

    /// <summary>
    /// Monster ids go both to GuideMonster.OnShow and to SpineConst.GetAnimName, which picks that
    /// monster's animation names.
    /// </summary>
    private const int MONSTER_ID_WOLF = 2;
    private const int MONSTER_ID_VULTURE = 40;
    private const float PATROL_RANGE_X = 1f;
    private const float PATROL_RANGE_Y = 1f;

    private const int EMPLOYEE_ID = 30001;   // 28号员工ID
    
    private GuideMonster wolf1;
    private GuideMonster wolf2;
    private GuideMonster vulture;
    private GuideNPC npc;
    private BaseColliderClick clickArea;

    private Transform autoFollowRoot;
    private Transform adventurerPosRoot;
    private UIGuideTaskItem_AutoFollow taskBar;
    private UIGuideTaskDescItem_AutoFollow taskDesc;

    private Spine.Unity.SkeletonAnimation spineWood1;
    private Spine.Unity.SkeletonAnimation spineWood2;
    
    protected override void Awake()
    {
        base.Awake();
        // base.Awake runs first, and the early return skips every lookup below, so all fields stay
        // null when the story is skipped.
        if (GameEntity.DataCtrl.Guide.IsGroupComplete(GuideGroupEnum.Story1_2_2) || GameEntity.GuideCtrl.IsJumpGuide) {
            showStory = false;
            this.gameObject.SetActive(false);
            return;
        }
        // Child names must match exactly; Find returns null for a missing child, and the
        // GetComponent call on it then throws.
        wolf1 = this.transform.Find("Wolf1").GetComponent<GuideMonster>();
        wolf2 = this.transform.Find("Wolf2").GetComponent<GuideMonster>();
        vulture = this.transform.Find("Vulture").GetComponent<GuideMonster>();
        npc = this.transform.Find("NPC").GetComponent<GuideNPC>();
        clickArea = this.transform.Find("ClickArea").GetComponent<BaseColliderClick>();
        clickArea.SetClickAction(OnAreaClick);
        autoFollowRoot = this.transform.Find("AutoFollowRoot");
        spineWood1 = this.transform.Find("spineWood1").GetComponent<Spine.Unity.SkeletonAnimation>();
        spineWood2 = this.transform.Find("spineWood2").GetComponent<Spine.Unity.SkeletonAnimation>();
        adventurerPosRoot = this.transform.Find("AdventurerPosRoot");

        // Followers are created here only if a task group is already active; otherwise
        // OnTaskGroupStart creates them later.
        InitTaskAutoFollow();
    }

    private void Start()
    {
        if (!showStory)
        {
            return;
        }
        
        // Each setup runs as an ETTask that is not awaited, so the NPC and the three monsters load
        // without waiting for one another.
        NPCInit(3).Coroutine();
        // Handlers are attached before the monsters animate, so each wolf's attack plays "hit" on
        // its own wood prop.
        wolf1.AddSkeletonEvent(OnWolf1AttackEvent);
        wolf2.AddSkeletonEvent(OnWolf2AttackEvent);
        MonsterInit(wolf1, MONSTER_ID_WOLF).Coroutine();
        MonsterInit(wolf2, MONSTER_ID_WOLF).Coroutine();
        MonsterInit(vulture, MONSTER_ID_VULTURE).Coroutine();
    }

    private async ETTask NPCInit(int roleId)
    {
        await npc.OnShow(roleId);
        npc.PlayAnimation(CharacterAnim.Help);
    }

    private async ETTask MonsterInit(GuideMonster monster,int monsterId)
    {
        await monster.OnShow(monsterId);
        // The timer key is the monster's hash code as a string, which StopGuideMonster uses to
        // remove it; each 2-second tick plays attack once and then loops idle.
        GameEntity.TimerCtrl.AddTimer(monster.GetHashCode().ToString(), 2f, -1,
            () => {
                monster.PlayAnim(SpineConst.GetAnimName(MonsterAnim.Attack, monsterId), false, () => {
                    monster.PlayAnim(SpineConst.GetAnimName(MonsterAnim.Idle, monsterId), true);
                });
            });
    }

    private void OnWolf1AttackEvent(TrackEntry trackEntry, Event e)
    {
        // Only the Spine event named "attack" triggers the hit.
        if (e.Data.Name == "attack")
        {
            spineWood1.Play("hit", 0, false);
        }
    }
    
    private void OnWolf2AttackEvent(TrackEntry trackEntry, Event e)
    {
        if (e.Data.Name == "attack")
        {
            spineWood2.Play("hit", 0, false);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Null-conditional calls cover the skipped-story case, where the followers were never
        // created.
        taskBar?.Hide();
        taskDesc?.Hide();
        taskBar = null;
        taskDesc = null;
        
        GameEntity.TipCtrl.HideTipFinger();
    }

    private void InitTaskAutoFollow()
    {
        // Runs only while CurTaskGroupID is positive.
        if (GameEntity.DataCtrl.Guide.CurTaskGroupID > 0) {
            InitTaskBar().Coroutine();
            InitTaskDesc().Coroutine();
        }
    }

    private void StopGuideMonster(GuideMonster monster)
    {
        // The timer is removed by the same hash-code key used in MonsterInit, so no further attack
        // loop starts.
        GameEntity.TimerCtrl.RemoveTimerByKey(monster.GetHashCode().ToString());
        monster.Stop();
    }

    private async ETTask PlayStory1_2_2Anim()
    {
        // The timed loops stop before the scripted fight begins.
        StopGuideMonster(wolf1);
        StopGuideMonster(wolf2);
        StopGuideMonster(vulture);
        
        List<Adventurer> adventurerList = new List<Adventurer>();
        List<EffectController> effects = new List<EffectController>();

        // One archer is spawned at each child of AdventurerPosRoot, awaited one at a time; indexes
        // 0 to 2 are used below, so the root needs at least three children.
        for (int i = 0; i < adventurerPosRoot.childCount; i++)
        {
            var pos = adventurerPosRoot.GetChild(i);
            var adventurer = await GameEntity.Character.CreateAdventurer(pos.position, AdventurerType.Archer);
            adventurer.StopBehavior();
            adventurer.AddGear(21000);      // 战士武器
            var effect = await GameEntity.EffectCtrl.PlayAsync<EffectController>(EffectEnum.Smoke_2, adventurer.transform.position, default(Vector3), default(Vector3), null, adventurer.transform);
            effects.Add(effect);
            adventurerList.Add(adventurer);
        }

        // After one second: archer 0 attacks wolf1, archer 1 the vulture, and archer 2 wolf2.
        await new WaitForSeconds(1f);
        adventurerList[0].GetModule<CombatModule>().ForceAttack(wolf1.GetModule<CombatModule>()).Coroutine();
        adventurerList[1].GetModule<CombatModule>().ForceAttack(vulture.GetModule<CombatModule>()).Coroutine();
        adventurerList[2].GetModule<CombatModule>().ForceAttack(wolf2.GetModule<CombatModule>()).Coroutine();

        await new WaitForSeconds(0.5f);
        // Effects and adventurers share indices because both were added in the same loop pass.
        for (int i = 0; i < adventurerList.Count; i++)
        {
            effects[i].Hide();
            adventurerList[i].FadeOut();
        }

        npc.PlayAnimation(CharacterAnim.Idle);
        npc.HideHelp();
        // Characters are released one second after fading starts.
        await new WaitForSeconds(1f);
        for (int i = 0; i < adventurerList.Count; i++)
        {
            GameEntity.Character.ReleaseCharacter(adventurerList[i]);
        }
    }

    private async ETTask InitTaskBar()
    {
        // Prevents a second bar when InitTaskAutoFollow runs again from OnTaskGroupStart.
        if (taskBar != null) {
            return;
        }
        var taskBarItem = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<UIGuideTaskItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/UIGuideTaskItem.prefab",autoFollowRoot,float.MaxValue,new Vector3(0f,0f,0f));
        taskBar = taskBarItem;
    }

    private async ETTask InitTaskDesc()
    {
        if (taskDesc != null) {
            return;
        }
        var taskDescItem = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<UIGuideTaskDescItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/UIGuideTaskDescItem.prefab",autoFollowRoot,float.MaxValue,new Vector3(0f,0f,0f));
        taskDesc = taskDescItem;
        taskDesc.InitView(GameEntity.DataCtrl.Guide.CurTaskGroupID);
        // The description is built for the current task group and starts hidden until the click
        // area is tapped.
        taskDesc.Show(false);
    }

    private void ShowTaskDesc()
    {
        taskDesc?.Show(true);
    }

    private void OnAreaClick(PointerEventData pointEventData)
    {
        GameEntity.TipCtrl.HideTipFinger();
        ShowTaskDesc();
    }

    public void NPCStartTalking()
    {
        npc.ShowDialog();
    }

    [EventBinding(Event_Guide_StartGroup)]
    private void OnStartGuideGroup(BaseEventArgs args)
    {
        var eventArgsInt = args as EventArgsOne<int>;
        // Group 1021 shows the NPC's help prompt; group 1022 plays the archer scene without
        // awaiting it.
        if (eventArgsInt.param1 == 1021)
        {
            npc.ShowHelp();
        }
        else if(eventArgsInt.param1 == 1022)
        {
            PlayStory1_2_2Anim().Coroutine();
        }
    }
    
    [EventBinding(GameEventDefines.GuideTask_TaskGroup_Start)]
    private void OnTaskGroupStart(BaseEventArgs args)
    {
        InitTaskAutoFollow();
    }

    [EventBinding(Event_Guide_FinishGroup)]
    private void OnGuideGroupFinish(BaseEventArgs args)
    {
        var eventArgsInt = args as EventArgsOne<int>;
        if (eventArgsInt != null)
        {
            if(eventArgsInt.param1 == 1022)
            {
               // Unity defers Destroy to the end of the frame, so the rest of this handler still
               // runs.
               UnityEngine.Object.Destroy(gameObject);
                GameEntity.UICtrl.OpenWindow<UIGuideUnlockSystemWindow>(win => {
                    win.InitView(102);
                });

                // The Value access assumes a spawn position exists for EMPLOYEE_ID; a null result
                // throws InvalidOperationException.
                var employeePos = GameEntity.Terrain.GetEmployeeSpawnPosition(EMPLOYEE_ID)!.Value;
                // Clicking the box creates the employee at the same position, and OnEmployeeHired
                // runs as the creation callback.
                GameEntity.Device.CreateClickableBox(employeePos, "skin1", (_) => {
                    GameEntity.Character.CreateEmployee(employeePos, EMPLOYEE_ID, OnEmployeeHired).Coroutine();
                }, effectEnum:EffectEnum.Smoke_2).Coroutine();
            }
        }
    }

    private async ETTask OnEmployeeHired(CharacterBase character)
    {
        var employee = character as Employee;
        // Characters that are not an Employee are ignored; otherwise the employee says the text
        // for id "Pite_1" with a smile.
        if (employee == null) return;
        await employee.SayWithEmoji(GameEntity.LanguageCtrl.GetById("Pite_1"), EmojiType.Smile);
    }
}
