/*
 * Hosts a PropsChangeItem view on a scene-following entity. OnAwake builds the view on this
 * GameObject, OnShow and SetScale forward their arguments unchanged, and OnDestroy destroys the
 * view before the base teardown.
 */
using UnityEngine;

public class PropsChangeItem_AutoFollow : SceneAutoFollowEntityBase
{
    private PropsChangeItem m_PropsChangeItem;

    protected override void OnAwake()
    {
        base.OnAwake();

        m_PropsChangeItem = new PropsChangeItem();
        m_PropsChangeItem.Awake(gameObject, null);
    }

    protected override void OnDestroy()
    {
        m_PropsChangeItem.Destroy();
        base.OnDestroy();
    }

    /// <summary>
    /// Every display parameter passes through as given; this wrapper adds nothing beyond the
    /// optional defaults in its signature.
    /// </summary>
    public void OnShow(bool isAdd, string iconPath, double offset, float size = 1f, bool needGreen = false, bool unitHour = false)
    {
        m_PropsChangeItem.OnShow(isAdd, iconPath, offset, size, needGreen, unitHour);
    }

    public void SetScale(float value)
    {
        m_PropsChangeItem.SetScale(value);
    }
}
