/*
 * An adventurer variant that plays an extra Spine animation whenever its skin loads and loads the
 * super-hero base equipment. SetType marks a pending skin change, which OnEndUse clears. A helper
 * moves it on the x axis to a change-skin spot before a callback runs.
 */
using System;
using DG.Tweening;
using ET;
using Spine.Unity;
using UnityEngine;

public class SuperHeroAdventurer : Adventurer
{
    [SerializeField] private SkeletonAnimation m_spineChangeSkin;

    public bool IsChangeSkin = false;
    
    protected override void OnEndUse()
    {
        // Reset before the base end-use logic so a reused instance starts without a pending skin
        // change.
        IsChangeSkin = false;
        base.OnEndUse();
    }

    protected override async ETTask LoadSkin()
    {
        m_spineChangeSkin.Play("start");
        SkinModule?.LoadBaseEquip_SuperHero();
    }

    public void SetPrice(double price)
    {
        if (TryGetModule<ActivityModule>(out var module))
        {
            module.Price = price;
        }
    }

    public void SetType(AdventurerType adventurertype)
    {
        Type = adventurertype;
        IsChangeSkin = true;
    }

    public void SetSuperHeroDir(bool isLeft)
    {
        // A negative x scale mirrors the skeleton to face left.
        m_SkeletonAnimation.skeleton.ScaleX = isLeft ? -1 : 1;
    }

    public void GoToChangeSkinPos(Vector3 pos,Action onComplete)
    {
        // Only x changes, over a fixed 3 seconds at constant speed whatever the distance.
        transform.DOMoveX(pos.x, 3).SetEase(Ease.Linear).OnComplete(() =>
        {
            onComplete.Invoke();
        });
    }

    public void SetScale(float value)
    {
        transform.localScale = Vector3.one * value;
    }
}
