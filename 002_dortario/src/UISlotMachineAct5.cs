/*
 * Runs a slot-machine draw window in which a weapon attacks a row of zombie elements, and grants
 * the draw's reward once the killed zombies finish. OnAwake wires the raffle button, loads the
 * config and subscribes to the weapon's Spine events. InitView then builds the three multiple tabs
 * and the zombies, each only once. A draw runs from OnClickRaffle through the weapon "attack"
 * animation and its "attack" Spine event in OnShoot to the PlayZombieAnim coroutine, which hands
 * CheckGetReward to the last zombie it kills. isInAnim marks a draw in flight, so hiding the
 * window mid-draw grants the reward at once and stops the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

[UIWindowConfigBinding((int)UIWindowEnum.SlotMachine)]
public class UISlotMachineAct5 : UIWindow
{
    [UIViewBinding] uiUISlotMachineAct5 ui;
    
    /// <summary>
    /// Read once in OnAwake; its Multiples and CostPropNums arrays are indexed by tab index 0 to 2
    /// throughout.
    /// </summary>
    private Data_SlotMachine cfg;

    //记录上一个标签页
    private int lastSelectBtnIndex = -1;
    
    private BtnStartRaffle btnStartRaffle;
    
    /// <summary>
    /// Its Count also acts as the guard that makes CreateMulBtns build the three tabs only once.
    /// </summary>
    private List<UISlotFishingBtnItem> btnItems = new List<UISlotFishingBtnItem>(3);
    /// <summary>
    /// Filled once by CreteZombie with one element per child of ui.zombieNode, in child order;
    /// InitZombie pairs each element with a skin by that same index.
    /// </summary>
    private List<UISlotMachineAct5Zombie> zombileList = new List<UISlotMachineAct5Zombie>();
    
    //实际奖品物体存储
    private List<Vector3> rewardPosList;
    
    //是否播放动画
    private bool isInAnim = false;
    
    /// <summary>
    /// Handle of the PlayZombieAnim coroutine; it runs on GameEntity.EventCtrl, so OnBeforeHide
    /// stops it there.
    /// </summary>
    Coroutine coroutine;
    
    private string delayTimerKey = "UISlotMachineAct5DelayTimerKey";
    
    /// <summary>
    /// A single cached 0.1 s wait, reused for every pause between zombie deaths.
    /// </summary>
    YieldInstruction wait = new WaitForSeconds(0.1f);
    
    protected override async ETTask OnAwake()
    {
        btnStartRaffle = new BtnStartRaffle();
        await btnStartRaffle.Awake(ui.BtnStartRaffle.gameObject);
        
        cfg = GameEntity.SlotMachine.GetSlotMachineData();
        if (cfg == null)
        {
            Debug.LogError("老虎机配置为空！");
            ToCloseWindow();
            return;
        }

        // OnClickRaffle, passed here as the click callback, is what starts each draw.
        btnStartRaffle.Init(cfg, OnClickRaffle);
        
        ui.btnClose.AddListener(OnClickClose);
        ui.btnTip.AddListener(OnClickTip);

        InitRewardPos();
        // Subscribes OnShoot to the weapon's Spine events; RemoveEvent in OnDestroy undoes this.
        AddEvent();
    }

    protected override void OnDestroy()
    {
        rewardPosList.Clear();
        rewardPosList = null;
        
        btnStartRaffle.Destroy();
        
        btnItems.ForEach(x =>x.Destroy());
        
        zombileList.ForEach(x => x.Destroy());
        
        RemoveEvent();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Gives the top open window its own canvas with sorting order 110; TryRemoveCanvas removes
        // it again in OnBeforeHide.
        AddCanvas2TopBar();
        //检查是否开启额外奖励
        ui.extraReward.SetActive(WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress());
    }

    protected override async ETTask OnBeforeHide()
    {
        TryRemoveCanvas();
        
        ui.weaponSpine.SetActive(false);
        ui.mulNode.SetActive(false);
        zombileList.ForEach(x => x.OnHide());

        // A hide during a draw settles it now: GetReward clears isInAnim, hides notClick and
        // claims the reward, and the coroutine is stopped so no further zombies die.
        if (isInAnim)
        {
            GetReward();
            if (coroutine != null)
            {
                GameEntity.EventCtrl.StopCoroutine(coroutine);
            }
        }

        GameEntity.TimerCtrl.RemoveTimerByKey(delayTimerKey, false);

        btnStartRaffle.SetRaffleBtnState(false);
    }

    /// <summary>
    /// CreateMulBtns and CreteZombie return early once their lists are filled, so a repeat call
    /// only refreshes tab and skin state. Neither ETTask is awaited, so InitView returns before the
    /// tabs and zombies exist.
    /// </summary>
    public void InitView()
    {
        ui.chestNode.SetActive(false);
        ui.mulNode.SetActive(true);
        
        InitMulBtns().Coroutine();
        
        InitZombie().Coroutine();
        
        ui.notClick.SetActive(false);
        ui.weaponSpine.SetActive(true);
    }

    private void AddEvent()
    {
        ui.weaponSpine.AnimationState.Event += OnShoot;
    }

    private void RemoveEvent()
    {
        ui.weaponSpine.AnimationState.Event -= OnShoot;
    }

    #region 实际物体奖励初始化

    //实际物体位置初始化
    private void InitRewardPos()
    {
        int count = ui.showRewardPosList.childCount;
        rewardPosList = new List<Vector3>(count);
        for (int i = 0; i < count; i++)
        {
            rewardPosList.Add(ui.showRewardPosList.GetChild(i).position);
        }
    }

    #endregion

    #region 僵尸初始化

    private async ETTask InitZombie()
    {
        // Holds one skin name per zombie slot, in child order; its length must equal the zombie
        // count or the window closes.
        string[] skinName = new[]{"05","02", "01","03", "04"};
        
        await CreteZombie();
        
        int uiCount = zombileList.Count;

        if (skinName.Length != zombileList.Count)
        {
            Debug.LogError("皮肤数量与UI数量不一致！");
            ToCloseWindow();
            return;
        }
        
        for (int i = 0; i < uiCount; i++)
        {
            // Index 1 gets -1 as its third argument, and every other zombie gets 1.
            zombileList[i].InitView(skinName[i], i, i == 1 ? -1 : 1);
        }
    }

    private async ETTask CreteZombie()
    {
        if (zombileList.Count > 0)
        {
            return;
        }
        
        int count = ui.zombieNode.childCount;
        for (int i = 0; i < count; i++)
        {
            UISlotMachineAct5Zombie newItem = await GameEntity.UICtrl.CreateElement<UISlotMachineAct5Zombie>(ui.zombieNode.GetChild(i), "Assets/ResBundles/Prefabs/UI/SlotMachine/Act5/UISlotMachineAct5Zombie.prefab");
            zombileList.Add(newItem);
        }
    }

    #endregion

    #region 标签页
    //标签页选项初始化
    private async ETTask InitMulBtns()
    {
        btnStartRaffle.UpdateWhishCoinCount();
        
        await CreateMulBtns();

        CheckMultipleBtnState();

        int showMulIndex = CheckShowMultiple();

        // CheckShowMultiple returns -1 when no tab at or below the saved one is affordable; that
        // case falls back to tab 0.
        OnClickChangeMultiple(showMulIndex < 0 ? 0 : showMulIndex); 
    }

    private void CheckMultipleBtnState()
    {
        int count = btnItems.Count;
        for (int i = 0; i < count; i++)
        {
            btnItems[i].SetActive(GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[i]));
        }
    }
    
    //检查一下目前的显示倍率是否和当前需要的解决数量匹配
    //不匹配应该跳转到可以显示的倍率上去
    private int CheckShowMultiple()
    {
        // Keeps the saved tab if its cost is covered, otherwise takes the highest lower tab that
        // is, or -1 if there is none. Example with need {1,3,10}, saved index 2 and 5 props: 5 <
        // 10, the scan finds 5 >= 3 at index 1 and returns 1. With 0 props it returns -1. Tab 0 is
        // returned without any cost check.
        double curCount = GameEntity.BackpackCtrl.GetPropsCount(cfg.CostPropIds);
        int mulIndex = GameEntity.SlotMachine.CurMultipleIndex;
        if (mulIndex == 0)
        {
            return mulIndex;
        }

        int[] need = cfg.CostPropNums;
        if (curCount < need[mulIndex])
        {
            int lastIndex = -1;
            for (int i = mulIndex - 1; i >= 0; i--)
            {
                if (curCount >= need[i])
                {
                    lastIndex = i;
                    break;
                }
            }
            
            mulIndex = lastIndex;
        }

        // Tab 2 is kept only while its multiple is unlocked; otherwise the result drops to 1
        // without re-checking tab 1's cost.
        if (mulIndex == 2)
        {
            mulIndex = GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2]) ? 2 : 1;
        }

        return mulIndex;
    }

    //标签页创建
    private async ETTask CreateMulBtns()
    {
        if (btnItems.Count != 0)
        {
            return;
        }
        int needCreateCount = 3;
        string[] paths = new[]{"Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/5/SlotMachine/Icon_Activity5_X1.png",
            "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/5/SlotMachine/Icon_Activity5_X3.png",
            "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/5/SlotMachine/Icon_Activity5_X10.png"};
        for (int i = 0; i < needCreateCount; i++)
        {
            // Copy of i, so each click callback keeps its own tab index rather than the loop's
            // final value.
            int index = i;
            UISlotFishingBtnItem newItem = await GameEntity.UICtrl.CreateElement<UISlotFishingBtnItem>(ui.mulNode.transform, "Assets/ResBundles/Prefabs/UI/SlotMachine/Act5/UISlotAct5BtnItem.prefab");
            btnItems.Add(newItem);
            //初始化多倍显示
            newItem.InitView(paths[i], cfg.Multiples[i], cfg.WindowType, () => { OnClickChangeMultiple(index); });
        }
    }

    //检查选中的标签页是否为上次选项
    private void OnClickChangeMultiple(int index)
    {
        // Clicking the current tab again does nothing, so the weapon swap animation does not
        // replay.
        if (index == lastSelectBtnIndex)
        {
            return;
        }
        
        ChangeSelectBtn(index);

        // The highlight and the weapon skin follow the clicked index, but for tab 2 the multiple
        // actually applied drops to 1 while tab 2's multiple is not unlocked.
        int tmpIndex = index;
        const int doubleMultipleIndex = 2;
        if (tmpIndex == doubleMultipleIndex)
        {
            tmpIndex = (GameEntity.DataCtrl.SlotMachine.HasInUnlockMultipleList(cfg.Multiples[2]) ? 2 : 1);
        }
        GameEntity.SlotMachine.ChangeMultiple(tmpIndex);
        btnStartRaffle.UpdateWhishCoinCount();
        btnStartRaffle.CheckDiscount();
        
        ChangeWeaponSpine(index);
        
        // Shows the points per draw as multiple times the per-draw score, e.g. multiple 3 and
        // score 10 give "X30"; OnClickRaffle adds the same product.
        if (ui.extraReward.IsActive())
        {
            int multiple = GameEntity.SlotMachine.GetSlotMachineMultiple();
            int score = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
            ui.txtExtraRewardCount.SetText($"X{multiple * score}");
        }
    }
    #endregion

    #region spine变更

    //记录改变武器皮肤
    private void ChangeWeaponSpine(int index)
    {
        string changeSkinName = GetWeaponSkinName(index);
        ui.weaponSpine.Skeleton.SetSkin(changeSkinName);
        // notClick stays on through "out" and "in" and is hidden only when "in" completes and the
        // looping "idle" starts.
        ui.notClick.SetActive(true);
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.SlotMachineAct5_4);
        ui.weaponSpine.Play("out").OnComplete(t =>
        {
            ui.weaponSpine.Play("in").OnComplete(a =>
            {
                ui.weaponSpine.Play("idle", 0, true);
                ui.notClick.SetActive(false);
            });
        });
    }

    //sin皮肤名取值
    private string GetWeaponSkinName(int index)
    {
        if (index == 1)
        {
            return "3x";
        }
        else if (index == 2)
        {
            return "10x";
        }
        else
        {
            return "1x";
        }
    }

    #endregion

    //选择按钮改变
    private void ChangeSelectBtn(int Index)
    {
        for (int i = 0; i < btnItems.Count; i++)
        {
            btnItems[i].SetSelect(Index == i);
        }

        lastSelectBtnIndex = Index;
    }
    
    //获取奖励
    private void GetReward()
    {
        // GetReward is the one point where a draw ends: it resets the state, then claims the
        // reward at rewardPosList.
        isInAnim = false;
        ui.notClick.SetActive(false);
        btnStartRaffle.SetRaffleBtnState(false);
        GameEntity.SlotMachine.GetReward(rewardPosList);
    }

    #region 请求抽奖
    //点击抽奖
    private void OnClickRaffle()
    {
        // The result is treated as a count; zero or below means the draw did not start, so nothing
        // is shown or played.
        int curCount = (int)GameEntity.SlotMachine.StartRaffle();
        if (curCount <= 0)
        {
            return;
        }   
        btnStartRaffle.SetRaffleBtnState(true);
        ui.notClick.SetActive(true);
        PlayRaffleAnims();
        //检查是否开启额外奖励
        if (ui.extraReward.IsActive())
        {
            int multiple = GameEntity.SlotMachine.GetSlotMachineMultiple();
            int score = WeeklyRankCfgHelper.Const.SlotMachineGetPointCountEachDraw;
            GameEntity.WeeklyRank.AddScore_Player(multiple * score);
        }
    }

    private void CheckGetReward()
    {
        // The reward is claimed first; then the zombies are revived if every one is dead.
        GetReward();
        CheckAllZombieRestore();
    }

    private void CheckAllZombieRestore()
    {
        int count = zombileList.Count;
        int deadNum = 0;
        for (int i = 0; i < count; i++)
        {
            if (!zombileList[i].IsAlive)
            {
                deadNum++;
            }
        }

        // Revives the row only when all zombies are dead; a partly killed row carries over to the
        // next draw.
        if (deadNum >= count)
        {   
            for (int i = 0; i < count; i++)
            {
                zombileList[i].Refresh();
            }
        }
    }
  
    //开始动画 
    private void PlayRaffleAnims()
    {
        isInAnim = true;
        PlayWeaponAnim();
    }

    private void PlayWeaponAnim()
    {
        ui.weaponSpine.Play("attack").OnComplete(t =>
        {
            ui.weaponSpine.Play("idle", 0, true);
        });

        int mulIndex = GameEntity.SlotMachine.CurMultipleIndex;

        // Tab 2 gets no sound here; its sound plays with the bomb in OnShoot.
        if (mulIndex == 0)
        {
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.SlotMachineAct5_1);
        }
        else if (mulIndex == 1)
        {
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.SlotMachineAct5_2);
        }
    }

    private IEnumerator PlayZombieAnim()
    {
        List<UISlotMachineAct5Zombie> aliveList = GetAliveZombie();
        
        // null means no zombie was alive, and GetAliveZombie has already settled the draw through
        // CheckGetReward.
        if (aliveList == null)
        {
            yield break;
        }

        //根据倍率进行死亡僵尸筛选
        int multipleIndex = GameEntity.SlotMachine.CurMultipleIndex;
        
        int deadCount = cfg.Multiples[multipleIndex];
        // Example: a multiple of 10 clamps to 5, and with only 3 zombies alive it is cut to 3.
        deadCount = Mathf.Clamp(deadCount, 1, 5);
        //表格里不能比剩余的量还大 否则需要修改
        if (deadCount > aliveList.Count)
        {
            deadCount = aliveList.Count;
        }
        
        // Returns indices into aliveList, not into zombileList.
        List<int> deadList = GameEntity.SlotMachine.GetRandomUniqueElements(aliveList, deadCount);
        for (int i = 0; i < deadList.Count; i++)
        {
            UISlotMachineAct5Zombie zombie = aliveList[deadList[i]];
            zombie.Dead();
            if (i == deadList.Count - 1)
            {
                // Only the last zombie killed carries the reward callback, so the draw settles
                // once, after the final death.
                zombie.SetRewardAction(CheckGetReward);
            }

            //10x取消等待
            if (GameEntity.SlotMachine.CurMultipleIndex == 1)
            {
                yield return wait;
            }
        }
    }

    private List<UISlotMachineAct5Zombie> GetAliveZombie()
    {
        List<UISlotMachineAct5Zombie> aliveZombieList = new List<UISlotMachineAct5Zombie>();
        int count = zombileList.Count;
        for (int i = 0; i < count; i++)
        {
            if (zombileList[i].IsAlive)
            {
                aliveZombieList.Add(zombileList[i]);
            }
        }

        // With no zombie alive, the draw is settled here, which also revives the whole row.
        if (aliveZombieList.Count <= 0)
        {
            Debug.LogError($"当前抽奖界面没有存活的僵尸!!!");
            CheckGetReward();
            return null;
        }
        
        return aliveZombieList;
    }

    private void OnShoot(TrackEntry trackEntry, Spine.Event e)
    {
        // Only the Spine event named "attack" acts; any other weapon event is ignored.
        if (e.Data.Name == "attack")
        {
            if (GameEntity.SlotMachine.CurMultipleIndex == 2)
            {
                ui.bombSpine.Play("start");
                GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.SlotMachineAct5_3);
            }

            coroutine =  GameEntity.EventCtrl.StartCoroutine(PlayZombieAnim());
        }
    }
    #endregion
    
    private void OnClickClose()
    {
        ToCloseWindow();
    }

    private void OnClickTip()
    {
        GameEntity.UICtrl.OpenWindow<UISlotMachineFinishingInfo>();
    }
    
    //添加画布提前前显示
    private void AddCanvas2TopBar()
    {
        Canvas canvas = GameEntity.UICtrl.GetOpenUITopWindow().transform.GetOrAddComponent<Canvas>("");
        canvas.overrideSorting = true;
        canvas.sortingOrder = 110;
    }
    
    private void TryRemoveCanvas()
    {
        // Removes the canvas AddCanvas2TopBar added, if the top window has one.
        Canvas canvas = GameEntity.UICtrl.GetOpenUITopWindow().transform.GetComponent<Canvas>();;
        if (canvas != null)
        {
            UnityEngine.Object.Destroy(canvas);
        }
    }
}
