/*
 * Fills one row of a ranking list with avatar, name, score, a rank badge or rank number, a stack
 * of fish whose count falls as rank rises, and a fishing-rod Spine animation. InitView sets all
 * the static visuals and puts the rod back into its looping idle. PlayFishingAnim then runs a
 * chain of rod clips and calls its callback once the rod is idle again. A Spine event handler is
 * attached in OnAwake and detached in OnDestroy; it makes the seated role play an attack clip
 * whenever the rod's animation raises a start or end event.
 */
using System;
using System.Collections.Generic;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UISlotMachineRankItem : global::Dortario.Framework.UIElement
{
    [UIViewBinding]
    private uiUISlotMachineRankItem ui;
    private GameObject fishObj;
    private Action callBack;

    protected override async global::ET.ETTask OnAwake()
    {
        // The child named # under fishNode is the template that SetFish clones; fishList holds
        // only the clones, never the template.
        fishObj = transform.Find("bg/fishNode/#").gameObject;
        AddSpineEvent();
    }

    protected override void OnDestroy()
    {
        // Only the clones are destroyed here; the template stays in the hierarchy with its parent.
        fishList.ForEach(x => { GameObject.Destroy(x); });
        RemoveSpineEvent();
    }

    public void InitView(ActSlotMachineRankInfo info)
    {
        // A row whose npcId equals 9999 uses the current player's avatar, name, highlight colour,
        // background and tip. Any other npcId gets avatar 1 and the name the slot-machine data
        // returns for that id.
        var isMe = info.npcId == 9999;
        var currAvatarId = GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId();
        ui.btnHeadBg.SetColor(ColorUtils.HexToColor(isMe ? "68F6A8" : "59694D"));
        ImageExtention.SetSpritePath(ui.imgPlayerHead, isMe ? PlayerCfgHelper.GetAvatarPath(currAvatarId) : PlayerCfgHelper.GetAvatarPath(1));
    
        // Ranks 1 to 3 get an icon path, so the image in rankState1 is shown. Any other rank gets
        // an empty path, so rankState2 shows the number as text instead.
        var iconRankPicPath = GetRankIconPath(info.rankId);         //image
        var useRankIconPic = !string.IsNullOrEmpty(iconRankPicPath); //image
    
        ui.rankState1.SetActive(useRankIconPic);
        ui.rankState2.SetActive(!useRankIconPic);
        if (useRankIconPic)
        {
            ImageExtention.SetSpritePath(ui.rankState1, iconRankPicPath);
        }
        else
        {
            ui.rankStateTxt.SetText(info.rankId.ToString());
        }
    
        ui.tip.SetActive(isMe);
        ImageExtention.SetSpritePath(ui.bg, isMe? "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/4/Rank/Img_Activity4_Stage02.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/4/Rank/Img_Activity4_Stage.png");
    
        ui.rankName.SetText(isMe ? GameEntity.DataCtrl.PlayerData.GetName() :GameEntity.DataCtrl.SlotMachine.GetRankNpcName(info.npcId));
        ui.rankScore.SetText(UnitUtils.ConvertCurrencyFormat(info.npcScore)); 
        SetRole();
        SetFish(info.rankId);
        PlayInitSpine();
    }

    private void SetRole()
    {
        ui.spineRole.ShowPlayerRoleSpine(1, new MapField<int, EquipSlotData>(), "normal/idle");
    }

    List<GameObject> fishList = new List<GameObject>();

    /// <summary>
    /// Shows 7 - rank fish and reuses clones across calls: rank 1 needs 6 and rank 3 needs 5. If
    /// the list already holds 6 from an earlier rank-1 call, needCount is -1 and nothing is
    /// created; indices 0-4 are placed and index 5 is hidden. Ranks of 7 or more leave every fish
    /// hidden.
    /// </summary>
    private void SetFish(int rank)
    {
        var showCount = 6 - (rank - 1);
        var needCount = showCount - fishList.Count;
        if (needCount > 0)
        {
            for (int i = 0; i < needCount; i++)
            {
                fishList.Add(GameObject.Instantiate(fishObj, ui.fishNode.transform));
            }
        }

        for (int i = 0; i < fishList.Count; i++)
        {
            var obj = fishList[i];
            obj.SetActive(true);
            if (i < showCount)
            {
                // Each fish sits 17 units above the one before it, starting at y = 16, so index 0
                // is at 16 and index 2 is at 50.
                obj.transform.localPosition = new Vector3(3.3f, 16 + i * 17, 0);
            }
            else
            {
                obj.SetActive(false);
            }
        }
    }

    private void PlayInitSpine()
    {
        ui.fishingrodSpine.Play("idle_01", 0, true);
    }

    /// <summary>
    /// The chain runs start, then the reward attachment swap and idle_03. A coin flip then either
    /// plays end directly or plays idle_05 followed by end. The callback waits in a field until
    /// PlayEnd runs it, so a second call before the chain finishes replaces the first callback.
    /// </summary>
    public void PlayFishingAnim(Action callBack)
    {
        this.callBack = callBack;
        ui.fishingrodSpine.Play("start").OnComplete(t =>
        {
            // Coroutine() starts the attachment swap without waiting for it, so idle_03 is
            // requested right away.
            ui.fishingrodSpine.ChangeSkinAttachment("Tex_Reward","Tex_Reward", "Assets/ResBundles/UITextures/EquipIcons/Props/Icon_Activity4_Prod2.png").Coroutine();
            ui.fishingrodSpine.Play("idle_03").OnComplete(b =>
            {
                if (UnityEngine.Random.value > 0.5f)
                {
                    PlayEnd();
                }
                else
                {
                    ui.fishingrodSpine.Play("idle_05").OnComplete(a =>
                    {
                        PlayEnd();
                    });                   
                }
            });
        });
    }

    /// <summary>
    /// Every branch ends here. After end completes, the rod returns to its looping idle_01, and the
    /// callback is invoked and then cleared so it fires at most once per PlayFishingAnim.
    /// </summary>
    void PlayEnd()
    {
        ui.fishingrodSpine.Play("end").OnComplete(t =>
        {
            PlayInitSpine();
            callBack?.Invoke();
            callBack = null;
        });
    }

    private void AddSpineEvent()
    {
        ui.fishingrodSpine.AnimationState.Event += OnSpineEvent;
    }

    private void RemoveSpineEvent()
    {
        ui.fishingrodSpine.AnimationState.Event -= OnSpineEvent;
    }

    private void OnSpineEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "start" || e.Data.Name == "end")
        {
            ui.spineRole.Play("normal/attack_bar").OnComplete(t =>
            {
                ui.spineRole.Play("normal/idle");
            });
        }
    }

    /// <summary>
    /// Ranks outside 1 to 3, including 0 and negatives, fall through to the empty string.
    /// </summary>
    private string GetRankIconPath(int rankId)
    {
        if (rankId == 1)
        {
            return "Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking1.png";
        }
        if (rankId == 2)
        {
            return "Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking2.png";
        }
        if (rankId == 3)
        {
            return "Assets/GameMain/ArmyRes/UISpritesInAtlas/Arena/Sprite/Icon_Ranking3.png";
        }
        return "";
    }
}
