/*
 * Fills one leaderboard row with a car on a road, laid out like the Act5 row without the zombie,
 * with its own car x offsets, yellow NPC skin and colours for lower ranks. InitView takes
 * animTimeOffset and sets the car animation's TimeScale to 1 + offset, so 0.2 plays it 1.2 times
 * as fast while the road keeps its own speed.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Spine;

public class UISlotMachineRankItem_Act8 : UIElement
{
    [UIViewBinding]
    private uiUISlotMachineRankItem_Act8 ui;
    private ActSlotMachineRankInfo info;
    /// <summary>
    /// Nothing to cache or subscribe here; both lifecycle overrides are empty.
    /// </summary>
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(ActSlotMachineRankInfo info, float animTimeOffset)
    {
        this.info = info;
        SetHeadInfo();
        SetCarNode();
        PlayAnimOnInit(animTimeOffset);
    }

    private void SetHeadInfo()
    {
        ui.carSpine.SetActive(true);
        ui.roadSpine.SetActive(true);
        // An npcId of 9999 is the player's own row, which gets the player's avatar and name, the
        // green car skin and the tip.
        var isMe = info.npcId == 9999;
        var avatarId = GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId();
        ui.btnHeadBg.SetColor(ColorUtils.HexToColor(isMe ? "68F6A8" : "59694D"));
        ui.imgPlayerHead.SetSpritePath(isMe ? PlayerCfgHelper.GetAvatarPath(avatarId) : PlayerCfgHelper.GetAvatarPath(1));
        ui.rankName.SetText(isMe ? GameEntity.DataCtrl.PlayerData.GetName() : GameEntity.DataCtrl.SlotMachine.GetRankNpcName(info.npcId));
        ui.carSpine.Skeleton.SetSkin(isMe ? "green" : "yellow");
        ui.tip.SetActive(isMe);
    }

    private void SetCarNode()
    {
        var rank = info.rankId;
        var xPos = GetCarXPosition(rank);
        ui.carNode.SetAnchoredPosX(xPos);
        ui.rankTxt.SetText(GetRankStr(rank));
        var (orderBg, nameColor) = GetOrderBgAndNameColor(rank);
        ui.rankBg.SetColor(ColorUtils.HexToColor(orderBg)); 
        ui.rankTxt.SetColor(ColorUtils.HexToColor(nameColor));
        ui.rankScore.SetText(UnitUtils.ConvertCurrencyFormat((double)info.npcScore));
    }

    private void PlayAnimOnInit(float animTimeOffset)
    {
        ui.carSpine.AnimationState.TimeScale = 1 + animTimeOffset;
        ui.carSpine.Play("idle", 0, true);
        ui.roadSpine.Play("idle", 0, true);
    }

    /// <summary>
    /// Ranks outside 1 to 6 get 0, which lies between the offsets for rank 5 and rank 6.
    /// </summary>
    private float GetCarXPosition(int rank)
    {
        switch (rank)
        {
            case 1:
                return 403.3f;
            case 2:
                return 322.6f;
            case 3:
                return 264.5f;
            case 4:
                return 87.7f;
            case 5:
                return 26.65f;
            case 6:
                return -12.3f;
            default:
                return 0f;
        }
    }
    
    /// <summary>
    /// Ranks 4 to 6 and every rank outside 1 to 6 share one pair, different from the Act5 row's.
    /// </summary>
    private (string,string) GetOrderBgAndNameColor(int rank)
    {
        switch (rank)
        {
            case 1:
                return ("FFE223","AD4900");
            case 2:
                return ("BBE6FF","526689");
            case 3:
                return ("FF8A7A","7D3636");
            case 4:
            case 5:
            case 6:
                return ("757EBF","4A4682");
            default:
                return ("757EBF","4A4682");
        }
    }
    
    private string GetRankStr(int rank)
    {
        switch (rank)
        {
            case 1:
                return $"{rank}st";
            case 2:
                return $"{rank}nd";
            case 3:
                return $"{rank}rd";
            case 4:
            case 5:
            case 6:
                return $"{rank}th";
            default:
                return $"{rank}th";
        }
    }
    
    /// <summary>
    /// Only hides the two skeletons; the car's TimeScale stays as set until the next InitView
    /// overwrites it.
    /// </summary>
    public void OnHide()
    {
        ui.carSpine.SetActive(false);
        ui.roadSpine.SetActive(false);
    }
}
