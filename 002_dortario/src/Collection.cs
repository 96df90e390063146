/*
 * A pooled drop tied to a counter, with two entry points. The async OnShow spawns a clickable drop
 * with a count label and moves it next to the counter's FeeSide. The second OnShow plays a "break"
 * animation and returns the drop to the pool without a label. Clicking grants pass experience
 * within the daily and pass limits, removes the drop's record by CounterId and plays an icon fly
 * animation. OnBeginUse and OnEndUse subscribe and unsubscribe the clear event for each pooled
 * use.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;

public class Collection : GameObjectPoolItem, IClickable
{
   /// <summary>
   /// Move speed in world units per second; duration is distance / speed.
   /// </summary>
   [SerializeField]
    private int speed = 10;
    [SerializeField]
    private SpriteRenderer icon;
    [SerializeField]
    private SkeletonAnimation skeletonAnimation;
    
    [SerializeField]
    private Transform guideNode;

    private CurrencyItem_AutoFollow currency;

    /// <summary>
    /// Kept so OnClick can fly the same icon that was shown.
    /// </summary>
    private string IconPath { get; set; }

    /// <summary>
    /// Key used by OnClick to remove this drop's record.
    /// </summary>
    private int CounterId { get; set; }
    
    /// <summary>
    /// 掉落的积分数量
    /// </summary>
    public int Count { get; private set; }

    public async ETTask OnShow(Vector3 spawnPosition, int counterId,int count, string iconPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Collection00.png")
    {
        // Unlike the break overload, this path enables the collider right away.
        GetComponent<BoxCollider2D>().enabled = true;
        Count = count;
        IconPath = iconPath;
        CounterId = counterId;
        icon.SetSpritePath(iconPath);
        transform.position = spawnPosition;
        // The label follows this transform at offset (0.4, -0.7, 0).
        currency = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<CurrencyItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/CurrencyItem.prefab", transform, float.MaxValue, new Vector3(0.4f, -0.7f, 0f));
        currency.OnShow(count, false,"Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_Coin_M.png");
        
        // The counter is looked up now so its FeeSide is available when "up" completes.
        var counter = GameEntity.Device.GetCounterByID(counterId);
        Spine.AnimationState state = skeletonAnimation.AnimationState;
        state.SetAnimation(0, "arrive", false);
        state.AddAnimation( 0, "up", false, 0)
            .OnComplete(_ =>
            {
                // Same technique as the other pickup: "down" is frozen on its first frame until
                // the move finishes, then the tween's callback resumes it.
                Spine.TrackEntry entry = state.SetAnimation(0, "down", false)
                    .OnComplete(_ =>
                    {
                        state.SetAnimation( 0, "idle", true);
                        if (GameEntity.DataCtrl.ActivityPass.HasDisplayedFingerTip)
                        {
                            return;
                        }
                        GameEntity.TipCtrl.TipFingerWorld(guideNode);
                        GameEntity.DataCtrl.ActivityPass.HasDisplayedFingerTip = true;
                    });
                entry.MixDuration = 0;
                entry.TrackTime = 0;
                entry.TimeScale = 0;
                // Lands beside the counter: FeeSide (2, 1) gives target (2.5, 1.3, 0), with z
                // always 0.
                var target = new Vector3(counter.FeeSide.x + 0.5f, counter.FeeSide.y + 0.3f);
                DOTween.Sequence()
                    .Append(transform.DOMove(target, Vector3.Distance(transform.position, target) / speed))
                    .AppendCallback(() =>
                    {
                        entry.TimeScale = 1;
                    });
            });
    }

    /// <summary>
    /// Non-interactive path: collider off, no label, and Count and CounterId are left as they were.
    /// </summary>
    public void OnShow(Vector3 spawnPosition, string iconPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Collection00.png")
    {
        GetComponent<BoxCollider2D>().enabled = false;
        IconPath = iconPath;
        icon.SetSpritePath(iconPath);
        transform.position = spawnPosition;
        skeletonAnimation.AnimationState.SetAnimation(0, "break", false)
            .OnComplete(_ => { GameEntity.GameObjectPool.Release(this); });
    }

    protected override void OnBeginUse()
    {
        // Resets the icon's local offset at the start of every pooled use.
        icon.transform.localPosition = Vector3.zero;
        GameEntity.EventCtrl.AddListener("ActivityPass_ClearCollection", OnClear);
    }

    protected override void OnEndUse()
    {
        // Null-conditional because only the async OnShow assigns currency.
        currency?.Hide();
        GameEntity.EventCtrl.RemoveListener("ActivityPass_ClearCollection", OnClear);
        base.OnEndUse();
    }

    public void PlayIdleAnimation()
    {
        skeletonAnimation.AnimationState.SetAnimation(0, "idle", true);
    }


    public void OnClick()
    {
        HideFingerTip();
        skeletonAnimation.AnimationState.SetEmptyAnimation(0, 0);
        GameEntity.GameObjectPool.Release(this);
        // Removes the drop's record by CounterId before the reward is computed.
        GameEntity.ActivityPass.RemoveCollection(CounterId);

        var start = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(this.transform.position);
        var end = GameEntity.UICtrl.GetOpenWindow<MainWindow>().GetActivityPassItemFlyTarget();
        // The same three-way minimum as the other pickup: count, today's remaining allowance and
        // experience left in the pass (read here through DataCtrl's CurPassId).
        var max = Math.Min(Count,
            Math.Min(GameEntity.DataCtrl.ActivityPass.CollectionLimit - GameEntity.DataCtrl.ActivityPass.TodayCollectionCount,
                ActivityPassCfgHelper.GetPassMaxExp(GameEntity.DataCtrl.ActivityPass.CurPassId) - GameEntity.DataCtrl.ActivityPass.AllExp));

        GameEntity.FlyAnim.PlayImgFly(this.IconPath,start,end,Count);
        GameEntity.ActivityPass.AddPassExp(max);
        GameEntity.DataCtrl.ActivityPass.TodayCollectionCount += max;
    }

    private void OnClear(BaseEventArgs args)
    {
        HideFingerTip();
        GameEntity.GameObjectPool.Release(this);
    }

    private void HideFingerTip()
    {
        // Hides the finger only after it has been shown and before any earlier hide, so it acts at
        // most once.
        if (!GameEntity.DataCtrl.ActivityPass.HasDisplayedFingerTip
            || GameEntity.DataCtrl.ActivityPass.HasClickedFingerTip)
        {
            return;
        }
        GameEntity.TipCtrl.HideTipFinger();
        GameEntity.DataCtrl.ActivityPass.HasClickedFingerTip = true;
    }
}
