/*
 * Pooled, clickable box that shows a Spine skin and hands its stored data to a click callback.
 * OnShow must run before OnClick, because it sets the callback, data, position and effect, looks
 * up the skeleton and collider, and re-enables the collider. A click plays the effect at the box
 * and asks GameEntity.Device to hide the box. OnEndUse clears the data when the item goes back to
 * the pool.
 */
using System;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using UnityEngine;

public class ClickableBox : GameObjectPoolItem, IClickable
{
    public object m_Data;
    public const string Employee = "skin1";
    public const string Device = "skin2";
    public const string Supervisor = "skin3";
    private Action<object> OnClickBox;
    private Skin m_Skin;
    private EffectEnum effect;

    private SkeletonAnimation m_SkeletonAnimation;
    private Collider2D m_Collider2D;

    protected override void OnBeginUse()
    {
        base.OnBeginUse();

        m_Skin = new Skin("default");
    }

    public void OnShow(Vector3 spawnPosition, string skinName, EffectEnum effectEnum, Action<object> onClick = null,
        object data = null)
    {
        m_Data = data;
        OnClickBox = onClick;
        transform.position = spawnPosition;
        effect = effectEnum;

        // Components are looked up again on every show, so a pooled instance picks up whatever
        // children it has now.
        GetAllComponents();
        m_Collider2D.enabled = true;

        m_SkeletonAnimation.SetSkin(skinName);

        // Only the Device skin gets the device-appear sound; Employee, Supervisor and any other
        // skin name get the manager sound.
        AutoPlayTag audio = skinName == Device ? AutoPlayTag.DeviceSpriteAppear : AutoPlayTag.ManagerAppearUI;
        GameEntity.AudioCtrl.Play2DAudioByTag(audio);
    }

    protected override void OnEndUse()
    {
        m_Data = null;
        base.OnEndUse();
    }

    private void GetAllComponents()
    {
        m_SkeletonAnimation = transform.GetComponentInChildren<SkeletonAnimation>();
        m_Collider2D = transform.GetComponentInChildren<Collider2D>();
    }

    public void OnClick()
    {
        // The collider is turned off first so a second click can't run the callback again before
        // the box is hidden.
        m_Collider2D.enabled = false;
        OnClickBox?.Invoke(m_Data);
        GameEntity.EffectCtrl.Play(effect, transform.position);
        GameEntity.Device.HideClickableBox(this);
    }

    private void OnSceneUnloaded(BaseEventArgs obj)
    {
        GameEntity.GameObjectPool.Release(this);
    }
}
