/*
 * Pooled Christmas tree scene object that shows a locked or unlocked Spine loop, keeps a reward
 * bubble above itself and opens a Christmas window when clicked. OnBeginUse subscribes to three
 * decoration and activity events, and OnEndUse removes the same three listeners and hides the
 * bubble, so each pooled use pairs one subscription with one removal. OnShow places the tree and
 * then builds the bubble asynchronously. Until that finishes m_bubble is null, which is why the
 * handlers use a null check.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using Spine.Unity;

public class ChristmasTree : GameObjectPoolItem, IClickable
{
    public SkeletonAnimation Spine;
    public Transform TranBubblePos;
    /// <summary>
    /// Null until initRewardBubble completes; each OnShow creates and assigns a new bubble.
    /// </summary>
    private ChristmasTreeBubble_AutoFollow m_bubble;
    protected override void OnBeginUse()
    {
        GameEntity.EventCtrl.AddListener("Event_DecorationNumChanged",OnChristmasTreeChange);
        GameEntity.EventCtrl.AddListener("Decoration_IsGetChristmasTreeRewardChange",OnChristmasTreeChange);
        GameEntity.EventCtrl.AddListener("Christmas_ActivityStateChange",OnActivityStateChange);
    }

    protected override void OnEndUse()
    {
        GameEntity.EventCtrl.RemoveListener("Event_DecorationNumChanged",OnChristmasTreeChange);
        GameEntity.EventCtrl.RemoveListener("Decoration_IsGetChristmasTreeRewardChange",OnChristmasTreeChange);
        GameEntity.EventCtrl.RemoveListener("Christmas_ActivityStateChange",OnActivityStateChange);
        m_bubble?.Hide();
    }
    
    public void OnShow(Vector3 spawnPosition)
    {
        initData().Coroutine();
        async ETTask initData()
        {
            transform.position = spawnPosition;
            updateLockShow();
            await initRewardBubble();
        }
    }

    public void OnClick()
    {
        // A locked tree sends the player to the lottery page and asks it to focus the second
        // prize; an unlocked tree shows the tree info window.
        if (!GameEntity.Decoration.IsUnlockChristmasTree())
        {
            GameEntity.UICtrl.OpenWindow<UIChristmasWindow>(win =>
            {
                win.InitView(UIChristmasPageEnum.Lottery);
            });
            GameEntity.EventCtrl.TriggerEvent("Christmas_FocusLotterySecondPrize");
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UIChristmasTreeInfoWindow>(win =>
            {
                win.InitView();
            });
        }
    }
    
    private async ETTask initRewardBubble()
    {
        var item = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ChristmasTreeBubble_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/ChristmasTreeBubble.prefab",TranBubblePos, float.MaxValue);
        m_bubble = item;
        m_bubble.UpdateView();
    }
    
    private void updateLockShow()
    {
        if (!GameEntity.Decoration.IsUnlockChristmasTree())
        {
            Spine.Play("unable",0,true);
        }
        else
        {
            Spine.Play("click",0,true);
        }
    }
    
    private void OnChristmasTreeChange(BaseEventArgs args)
    {
        updateLockShow();
        m_bubble?.UpdateView();
    }
    
    private void OnActivityStateChange(BaseEventArgs args)
    {
        // When the activity ends (Close or None) while the tree is still locked, the decoration
        // data is disposed.
        if (GameEntity.Christmas.State == ChristmasState.Close || GameEntity.Christmas.State == ChristmasState.None)
        {
            if (!GameEntity.Decoration.IsUnlockChristmasTree())
            {
                GameEntity.Decoration.Dispose();
            }
        }
    }
}
