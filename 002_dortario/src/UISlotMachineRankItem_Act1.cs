/*
 * Drives one row of a ranking list whose look depends on the window type (Activity1 or Activity7):
 * a looping stove animation, rank label colours and ordinal text, the role, and head info. After
 * InitView, PlayAnim starts a timer that keeps spawning an item prefab and sliding it from
 * startPos to endPos. When an item arrives it is hidden and returned to a small pool, and the
 * stove plays a one-shot clip on a second track. OnHide stops the timer and recycles every pooled
 * item; OnDestroy also destroys them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using DG.Tweening;
using Sirenix.Utilities;
using UnityEngine;

public class UISlotMachineRankItem_Act1 : global::Dortario.Framework.UIElement
{
    [UIViewBinding]
    private uiUISlotMachineRankItem_Act1 ui;
    /// <summary>
    /// Pool of spawned items: the value is true while an item is moving and false when it is free
    /// for reuse.
    /// </summary>
    private Dictionary<GameObject, bool> poolDic = new Dictionary<GameObject, bool>();
    /// <summary>
    /// Set by PlayStoreAnim; while it is null or empty, OnHide returns without doing anything.
    /// </summary>
    private string timerKey;
    private float storeTime;
    private ActSlotMachineRankInfo info;
    /// <summary>
    /// Chooses the stove clips and the spawned prefab. The switches handle only Activity1 and
    /// Activity7; any other value leaves the clip name and prefab path empty.
    /// </summary>
    private SlotMachineWindowType windowType;
    
    
    protected override async global::ET.ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        OnHide();
        poolDic.ForEach(x => { GameObject.Destroy(x.Key); });
        // The pool is nulled after its objects are destroyed, so nothing may use it after
        // OnDestroy.
        poolDic = null;
    }
    /// <summary>
    /// windowType must be stored before SetStove runs, because SetStove and every later spawn read
    /// it.
    /// </summary>
    public void InitView(ActSlotMachineRankInfo info, SlotMachineWindowType windowType)
    {
        this.info = info;
        this.windowType = windowType;
        SetStove();
        SetBletNode();
        SetRole();
        SetHeadInfo();
        if (storeTime <= 0f)
        {
            storeTime = UnityEngine.Random.Range(3f,6f);
        }
        
    }
    
    private void SetStove()
    {
        string GetAnimIdleName()
        {
            string animName = "";
            switch (windowType)
            {
                case SlotMachineWindowType.Activity1:
                    animName = "start";
                    break; 
                case SlotMachineWindowType.Activity7:
                    animName = "idle";
                    break;                
            }

            return animName;
        }
        
        // Plays on track 0 and loops as the stove's base animation; PlayStoveAnim uses track 1 so
        // its one-shot layers over this clip.
        ui.stoveNode.Play(GetAnimIdleName(), 0, true);
    }

    private void SetBletNode()
    {
        var rank = info.rankId;
        var lableResult = GetOrderBgAndNameColor(rank);
        ui.orderBg.SetColor(ColorUtils.HexToColor(lableResult.colorBgStr));
        ui.orderTxt.SetColor(ColorUtils.HexToColor(lableResult.colorNameStr));
        ui.orderTxt.SetText(GetRankStr(rank));
    }
    
    private void SetRole()
    {
        ui.spineRole.ShowPlayerRoleSpine(1, new MapField<int, EquipSlotData>(), "normal/idle");
    }
    
    private void SetHeadInfo()
    {

        // npcId 9999 selects the player's own avatar, name, tip and green belt skin; any other id
        // uses avatar 1, the NPC name and the grey skin.
        var isMe = info.npcId == 9999;
        var currAvatarId = GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId();
        ui.btnHeadBg.SetColor(ColorUtils.HexToColor(isMe ? "68F6A8" : "59694D"));
        ImageExtention.SetSpritePath(ui.imgPlayerHead, isMe ? PlayerCfgHelper.GetAvatarPath(currAvatarId) : PlayerCfgHelper.GetAvatarPath(1));
        ui.rankName.SetText(isMe ? GameEntity.DataCtrl.PlayerData.GetName() : GameEntity.DataCtrl.SlotMachine.GetRankNpcName(info.npcId));
        ui.score.SetCurrencyCountText(info.npcScore);
        ui.tip.SetActive(isMe);
        ui.bletSpine.Skeleton.SetSkin(isMe? "green" : "grey");
    }
    
    /// <summary>
    /// Ranks 1, 2 and 3 each get their own background and text colour; rank 4 and every other value
    /// share one pair.
    /// </summary>
    private (string colorBgStr, string colorNameStr) GetOrderBgAndNameColor(int rank)
    {
        switch (rank)
        {
            case 1: return ("FFE223", "AD4900");
            case 2: return ("BBE6FF", "3D557F");
            case 3: return ("FF8A7A", "7F272D");
            case 4: return ("DCAD77", "764324");
            case 5: return ("DCAD77", "764324");
            case 6: return ("DCAD77", "764324");
            default: return ("DCAD77", "764324");
        }
    }
    
    
    
    /// <summary>
    /// Suffix by rank: 1st, 2nd, 3rd, and th for every other value, so 5 gives 5th.
    /// </summary>
    private string GetRankStr(int rank)
    {
        switch (rank)
        {
            case 1: return $"{rank}st";
            case 2: return $"{rank}nd";
            case 3: return $"{rank}rd";
            case 4: return $"{rank}th";
            case 5: return $"{rank}th";
            case 6: return $"{rank}th";
            default: return $"{rank}th";
        }
    }

    public void PlayAnim(int index, float[] times)
    {
        PlayStoreAnim(index, times);
    }
    
    private void PlayStoveAnim()
    {
        string GetAnimIdleName()
        {
            string animName = "";
            switch (windowType)
            {
                case SlotMachineWindowType.Activity1:
                    animName = "put";
                    break; 
                case SlotMachineWindowType.Activity7:
                    animName = "start";
                    break;                
            }

            return animName;
        }
        // Plays on track 1 without looping, so it runs once over the looping clip on track 0.
        ui.stoveNode.Play(GetAnimIdleName(), 1, false);
    }
    
    /// <summary>
    /// Rank 1 also spawns an item at once instead of waiting for the first timer tick. The interval
    /// is times[rankId - 1], so times must hold at least rankId entries; rank 3 reads times[2]. The
    /// key includes index so each row registers its own timer.
    /// </summary>
    private void PlayStoreAnim(int index, float[] times)
    {
        if (info.rankId == 1)
        {
            CreateStoreAndPlayAnim().Coroutine();
        }
        timerKey = $"UISlotMachineRankItem_Act3_{index}";
        GameEntity.TimerCtrl.AddTimer(timerKey, times[info.rankId - 1], -1, () =>
        {
            CreateStoreAndPlayAnim().Coroutine();
        });
    }

    private async ETTask CreateStoreAndPlayAnim()
    {
        // Takes the first free item. If the pool is empty or every item is busy, FirstOrDefault
        // yields a default pair whose Key is null, so a new item is loaded and marked busy.
        var obj = poolDic.FirstOrDefault(x => !x.Value).Key;
        if (obj == null)
        {
            obj = await GameEntity.LoaderCtrl.InstantiateGameObject(GetSpinePath(), ui.dynamicWoodsNode);
            poolDic.Add(obj, true);
        }
        else
        {
            poolDic[obj] = true;
        }
        
        obj.SetActive(true);
        obj.transform.position = ui.startPos.position;
   
        // SetSpeedBased turns 0.5 into a speed, so travel time grows with the distance between
        // startPos and endPos. On arrival the item is hidden and freed, and the stove plays its
        // one-shot clip.
        obj.transform.DOMove(ui.endPos.position,0.5f).SetSpeedBased(true).OnComplete(() =>
        {
            obj.SetActive(false);
            poolDic[obj] = false;
            PlayStoveAnim();
        }).SetEase(Ease.Linear);

        string GetSpinePath()
        {
            string path = "";
            switch (windowType)
            {
                case SlotMachineWindowType.Activity1:
                    path = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act1/UISlotMachineRank_Act1Store.prefab";
                    break; 
                case SlotMachineWindowType.Activity7:
                    path = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act7/UISlotMachineRank_Act7Drink.prefab";
                    break;                
            }

            return path;
        }
    }

    public void OnHide()
    {
        if (string.IsNullOrEmpty(timerKey)) return;
        GameEntity.TimerCtrl.RemoveTimerByKey(timerKey);
  
        // The keys are copied to a list because the loop writes into the same dictionary. DOKill
        // stops each tween without running its OnComplete, so items are freed here instead.
        foreach (var key in poolDic.Keys.ToList())
        {
            key.transform.DOKill();
            key.SetActive(false);
            poolDic[key] = false;
        }
    }
}
