/*
 * Fills one leaderboard row from an ActSlotMachineRankInfo and drives its car, road and zombie
 * animations. OnAwake caches the zombie's RectTransform and start position and subscribes to the
 * car skeleton's events, so it has to run before InitView and PlayZombieAnim. PlayZombieAnim
 * tweens a randomly skinned zombie toward the car and, once it is near, plays the car's speedup
 * and a break effect. The car's "attack" event or OnHide ends the run.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Spine;
using Spine.Unity;

public class UISlotMachineRankItem_Act5 : UIElement
{
    [UIViewBinding]
    private uiUISlotMachineRankItem_Act5 ui;
    private ActSlotMachineRankInfo info;
    private Vector3 startPos;
    private RectTransform zombieRect;
    /// <summary>
    /// True from PlayZombieAnim until the car's "attack" event or OnHide clears it, so callers can
    /// tell whether a run is in progress.
    /// </summary>
    public bool IsZombieAnim;
    protected override ETTask OnAwake()
    {
        zombieRect = ui.zombie.transform as RectTransform;
        startPos = zombieRect.anchoredPosition;
        AddSpineEvent();
        return ETTask.CompletedTask;
    }

    protected override void OnDestroy()
    {
        RemoveSpineEvent();
    }

    public void InitView(ActSlotMachineRankInfo info)
    {
        this.info = info;
        SetHeadInfo();
        SetCarNode();
        PlayAnimOnInit();
    }

    private void SetHeadInfo()
    {
        ui.carSpine.SetActive(true);
        ui.roadSpine.SetActive(true);
        // An npcId of 9999 marks the player's own row, which gets the player's avatar, name, green
        // car skin and the tip; every other row gets avatar 1, the NPC name and blue.
        var isMe = info.npcId == 9999;
        var avatarId = GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId();
        ui.btnHeadBg.SetColor(ColorUtils.HexToColor(isMe ? "68F6A8" : "59694D"));
        ui.imgPlayerHead.SetSpritePath(isMe ? PlayerCfgHelper.GetAvatarPath(avatarId) : PlayerCfgHelper.GetAvatarPath(1));
        ui.rankName.SetText(isMe ? GameEntity.DataCtrl.PlayerData.GetName() : GameEntity.DataCtrl.SlotMachine.GetRankNpcName(info.npcId));
        ui.carSpine.Skeleton.SetSkin(isMe ? "green" : "blue");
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

    private void PlayAnimOnInit()
    {
        ui.carSpine.Play("idle", 0, true);
        ui.roadSpine.Play("idle", 0, true);
    }

    public void PlayZombieAnim()
    {
        ui.zombie.SetActive(true);
        RandomSetSkin();
        ui.zombie.Skeleton.ScaleX = Random.value > 0.5f ? 1 : -1;
        ui.zombie.Play("walk", 0, true);
        // Resetting the position and killing the old tween first lets a repeated call restart the
        // run instead of stacking a second tween on the same RectTransform.
        zombieRect.anchoredPosition = startPos;
        IsZombieAnim = true;
        zombieRect.DOKill();
        // For rank 1, carX is 377, so the zombie heads to x 77 and the car reacts once the
        // zombie's x is 507 or less.
        var carX = GetCarXPosition(info.rankId);
        bool isAnim = false;
        // SetSpeedBased makes 700 a speed in units per second, so the run time grows with the
        // distance from startPos to carX - 300.
        zombieRect.DOAnchorPosX(carX - 300, 700).SetSpeedBased().OnUpdate(() =>
        {
            if (zombieRect.anchoredPosition.x <= carX + 130 && !isAnim)
            {
                // Guarded by isAnim so this fires once per run; speedup plays once, then the
                // completion callback returns the car to looping idle.
                var t = ui.carSpine.Play("speedup", 0, false);
                t.OnComplete(_ => ui.carSpine.Play("idle", 0, true));
                ui.zombieBroken.Play(Random.value > 0.5f ? "start_01" : "start_02", 0, false);
                isAnim = true;
            }
        }).SetEase(Ease.Linear);
    }

    private void RandomSetSkin()
    {
        string[] skins = { "05", "02", "01", "03", "04" };
        var randomSkin = skins[Random.Range(0, skins.Length)];
        // Setting an empty skin first applies the new skin alone rather than over the previous
        // run's attachments; resetting slots and re-applying the animation state show it on the
        // current frame.
        ui.zombie.Skeleton.SetSkin(new Skin(string.Empty));
        ui.zombie.Skeleton.SetSkin(randomSkin);
        ui.zombie.Skeleton.SetSlotsToSetupPose();
        ui.zombie.AnimationState.Apply(ui.zombie.Skeleton);
    }

    /// <summary>
    /// Ranks outside 1 to 6 get 0, the same as rank 5.
    /// </summary>
    private float GetCarXPosition(int rank)
    {
        switch (rank)
        {
            case 1:
                return 377f;
            case 2:
                return 296f;
            case 3:
                return 236f;
            case 4:
                return 58f;
            case 5:
                return 0f;
            case 6:
                return -40f;
            default:
                return 0f;
        }
    }
    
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
                return ("B7AAA4","837167");
            default:
                return ("B7AAA4","837167");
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
    /// Removed again in OnDestroy so the handler doesn't stay on the car's AnimationState after
    /// this element is destroyed.
    /// </summary>
    private void AddSpineEvent()
    {
        ui.carSpine.AnimationState.Event += OnSpineEvent;
    }

    private void RemoveSpineEvent()
    {
        ui.carSpine.AnimationState.Event -= OnSpineEvent;
    }

    private void OnSpineEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "attack")
        {
            IsZombieAnim = false;
            zombieRect.DOKill();
            ui.zombie.SetActive(false);
        }
    }

    public void OnHide()
    {
        ui.carSpine.SetActive(false);
        ui.roadSpine.SetActive(false);
        ui.zombie.SetActive(false);
        zombieRect.DOKill();
        IsZombieAnim = false;
        // Empty animations with zero mix on track 0 drop the walk and break animations, so the
        // next show doesn't resume them.
        ui.zombie.AnimationState.SetEmptyAnimation(0,0);
        ui.zombieBroken.AnimationState.SetEmptyAnimation(0,0);
        zombieRect.anchoredPosition = startPos;
    }
}
