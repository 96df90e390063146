/*
 * A pooled, clickable prop drop for a counter. OnShow places it, shows the prop's icon and a count
 * label, then starts the idle loop. OnClick hides the label, returns the drop to the pool, removes
 * its record by counterId and plays a prop fly animation carrying Count. Release removes it
 * without any reward or record change.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;

public class UpgradeProp : GameObjectPoolItem, IClickable
{
    [SerializeField]
    private SpriteRenderer icon;
    [SerializeField]
    private SkeletonAnimation skeletonAnimation;

    private CurrencyItem_AutoFollow currency;
    
    /// <summary>
    /// Key used by OnClick to remove this drop from the supervisor.
    /// </summary>
    private int counterId;
    private int propId;
    

    /// <summary>
    /// 掉落的数量
    /// </summary>
    public double Count { get; private set; }

    public async ETTask OnShow(Vector3 spawnPosition, int counterId, int propId, double count)
    {
        transform.position = spawnPosition;
        this.counterId = counterId;
        this.propId = propId;
        Count = count;
        // The icon comes from the prop configuration, looked up by propId.
        icon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(propId));
        currency = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<CurrencyItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/CurrencyItem.prefab", transform, float.MaxValue, new Vector3(0.4f, -0.7f, 0f));
        currency.OnShow(count, false,"Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_Coin_M.png");
        // Widens the label to 100 after showing the count.
        currency.ChangeWidth(100);
        PlayIdleAnimation();
    }


    public void PlayIdleAnimation()
    {
        skeletonAnimation.AnimationState.SetAnimation(0, "idle", true);
    }


    public void OnClick()
    {
        skeletonAnimation.AnimationState.SetEmptyAnimation(0, 0);
        currency.Hide();
        GameEntity.GameObjectPool.Release(this);
        GameEntity.Supervisor.RemoveUpgradeProp(counterId);
       
        // Casts the stored propId to the enum and flies from the drop's world position.
        GameEntity.FlyAnim.PlayPropFly3dPos((PropsIdEnum) propId, transform.position, Count);
        
    }

    public void Release()
    {
        // Silent removal: hides the label and releases, but leaves the supervisor's record and
        // grants nothing.
        currency.Hide();
        GameEntity.GameObjectPool.Release(this);
    }
}
