/*
 * Drives one row of a ranking list built around chopping wood: head info, a belt whose width and
 * stack of wood nodes depend on rank, rank label colours, and a role holding a fixed right-hand
 * weapon texture. PlayAnim loops the role's chopping clip and starts a timer that spawns wood
 * items from a pool and slides them from startPos to endPos. A Spine event handler is attached in
 * OnAwake and plays a wood effect each time the role's animation raises an action event. OnHide
 * stops the timer and recycles the items; OnDestroy also destroys them and detaches the handler.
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
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UISlotMachineRankItem_Act3 : global::Dortario.Framework.UIElement
{
    [UIViewBinding]
    private uiUISlotMachineRankItem_Act3 ui;
    /// <summary>
    /// The value is true while a wood item is moving and false when it is free for reuse.
    /// </summary>
    private Dictionary<GameObject, bool> poolDic = new Dictionary<GameObject, bool>();
    private string timerKey;
    
    protected override async global::ET.ETTask OnAwake()
    {
        AddSpineEvent();
    }

    protected override void OnDestroy()
    {
        // OnHide runs first, so the timer stops and the tweens are killed before the objects they
        // move are destroyed.
        OnHide();
        poolDic.ForEach(x => { GameObject.Destroy(x.Key); });
        poolDic = null;
        RemoveSpineEvent();
    }
    
    public void InitView(ActSlotMachineRankInfo info)
    {
        SetHeadInfo(info);
        SetWoods(info);
        SetBletNode(info);
        SetRole();
    }

    private void SetHeadInfo(ActSlotMachineRankInfo info)
    {
        var isMe = info.npcId == 9999;
        var currAvatarId = GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId();
        ui.btnHeadBg.SetColor(ColorUtils.HexToColor(isMe ? "68F6A8" : "59694D"));
        ImageExtention.SetSpritePath(ui.imgPlayerHead, isMe ? PlayerCfgHelper.GetAvatarPath(currAvatarId) : PlayerCfgHelper.GetAvatarPath(1));
        ui.rankName.SetText(isMe ? GameEntity.DataCtrl.PlayerData.GetName() : GameEntity.DataCtrl.SlotMachine.GetRankNpcName(info.npcId));
        ui.tip.SetActive(isMe);
        ui.bletSpine.Skeleton.SetSkin(isMe? "green" : "grey");
    }

    /// <summary>
    /// Shows the children whose index is at most childCount - rankId. With 6 children, rank 1 shows
    /// all 6, rank 2 shows indices 0-4, and rank 6 shows only index 0.
    /// </summary>
    private void SetWoods(ActSlotMachineRankInfo info)
    {
        ui.score.SetCurrencyCountText(info.npcScore);
        var allNodeCount = ui.woodsNode.childCount;
        var needNodeCount = allNodeCount - info.rankId;
        for (int i = 0; i < allNodeCount; i++)
        {
            var node = ui.woodsNode.GetChild(i);
            node.SetActive(i <= needNodeCount);
        }
    }
    
    private void SetBletNode(ActSlotMachineRankInfo info)
    {
        var rank = info.rankId;
        // The belt and the role container get the same rank-based width so the two line up; the
        // height stays fixed at 96.
        ui.bletWoodNode.sizeDelta = new Vector2(GetBletWoodNodeWidth(rank), 96);
        ui.roleNode.sizeDelta = new Vector2(GetBletWoodNodeWidth(rank), 96);
        var lableResult = GetOrderBgAndNameColor(rank);
        ui.orderBg.SetColor(ColorUtils.HexToColor(lableResult.colorBgStr));
        ui.orderTxt.SetColor(ColorUtils.HexToColor(lableResult.colorNameStr));
        ui.orderTxt.SetText(GetRankStr(rank));
    }

    
    /// <summary>
    /// Widths grow with rank, from 50 at rank 1 to 692 at rank 6; any other rank falls back to 50.
    /// </summary>
    private float GetBletWoodNodeWidth(int rank)
    {
        switch (rank)
        {
            case 1: return 50;
            case 2: return 160;
            case 3: return 273;
            case 4: return 470;
            case 5: return 587;
            case 6: return 692;
            default: return 50;
        }
    }
    
    /// <summary>
    /// Ranks 1, 2 and 3 get distinct colour pairs; every other rank shares the last pair.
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
    /// Gives 1st, 2nd and 3rd, and the th suffix for any other value, such as 6th.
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
    
    private void SetRole()
    {
        ui.spineRole.ShowPlayerRoleSpine(1, new MapField<int, EquipSlotData>(), "normal/idle");
        // After the base role spine is shown, the right-weapon slot's attachment is replaced with
        // a fixed texture. The swap starts without being awaited.
        var equipConfig = EquipCfgHelper.GetEquipSpineSlot(EquipSpineSlot.RWeapon);
        ui.spineRole.ChangeSkinAttachment(equipConfig.SlotName, equipConfig.AttachmentName, "Assets/ResBundles/UITextures/EquipSkins/Lumberjack_Weapon_R_A.png").Coroutine();
    }

    /// <summary>
    /// Call this after InitView. Each call registers a timer under a key built from index, so
    /// different rows need different indices.
    /// </summary>
    public void PlayAnim(int index)
    {
        PlayRoleAnim();
        PlayWoodAnim(index);
    }

    private void PlayRoleAnim()
    {
        ui.spineRole.Play("normal/action_wood", 0, true);
    }
    
    private void PlayWoodAnim(int index)
    {
        timerKey = $"UISlotMachineRankItem_Act3_{index}";
        // Every tick spawns one wood item; the interval argument is 2 for every rank.
        GameEntity.TimerCtrl.AddTimer(timerKey, 2, -1, () =>
        {
            CreateWoodAndPlayAnim().Coroutine();
        });
    }

    private async ETTask CreateWoodAndPlayAnim()
    {
        // If no item is free, FirstOrDefault returns a default pair whose Key is null, so a new
        // wood prefab is loaded under dynamicWoodsNode and marked busy.
        var obj = poolDic.FirstOrDefault(x => !x.Value).Key;
        if (obj == null)
        {
            obj = await GameEntity.LoaderCtrl.InstantiateGameObject("Assets/ResBundles/Prefabs/UI/SlotMachine/Act3/UISlotMachineRankItem_Act3Wood.prefab", ui.dynamicWoodsNode);
            poolDic.Add(obj, true);
        }
        else
        {
            poolDic[obj] = true;
        }
        
        obj.SetActive(true);
        obj.transform.position = ui.startPos.position;
   
        // With SetSpeedBased, 0.5 is a speed rather than a duration. On arrival the item is hidden
        // and marked free for the next tick.
        obj.transform.DOMove(ui.endPos.position,0.5f).SetSpeedBased(true).OnComplete(() =>
        {
            obj.SetActive(false);
            poolDic[obj] = false;
        }).SetEase(Ease.Linear);
    }

    /// <summary>
    /// Returns early when PlayAnim never ran. Otherwise it removes the timer, then kills each tween
    /// (its OnComplete does not run), hides the item and frees it, looping over a copy of the keys.
    /// </summary>
    public void OnHide()
    {
        if (string.IsNullOrEmpty(timerKey)) return;
        GameEntity.TimerCtrl.RemoveTimerByKey(timerKey);
  
        foreach (var key in poolDic.Keys.ToList())
        {
            key.transform.DOKill();
            key.SetActive(false);
            poolDic[key] = false;
        }
    }
    
    private void AddSpineEvent()
    {
        ui.spineRole.AnimationState.Event += OnSpineEvent;
    }

    private void RemoveSpineEvent()
    {
        ui.spineRole.AnimationState.Event -= OnSpineEvent;
    }

    /// <summary>
    /// Fires for events on the role's animation state; each action event restarts the wood effect's
    /// start clip.
    /// </summary>
    private void OnSpineEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "action")
        {
            ui.woodVfxSpine.Play("start");
        }
    }
}
