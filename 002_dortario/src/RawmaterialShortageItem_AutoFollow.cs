/*
 * Shows a raw-material shortage marker above a scene object and plays its feedback when the
 * missing material changes. OnAwake builds the view and takes the MMF_Player from it. OnShow skips
 * both the effect and the view update when the same material id is shown again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using MoreMountains.Feedbacks;

public class RawmaterialShortageItem_AutoFollow : SceneAutoFollowEntityBase
{
    RawmaterialShortageItem m_RawmaterialShortageItem;
    MMF_Player m_MmfPlayer;
    /// <summary>
    /// int.MinValue means nothing has been shown yet, so the first OnShow always passes the repeat
    /// check.
    /// </summary>
    int ShortageRawmaterialId { get; set; } = int.MinValue;

    protected override void OnAwake()
    {
        base.OnAwake();

        m_RawmaterialShortageItem = new RawmaterialShortageItem();
        m_RawmaterialShortageItem.Awake(gameObject, null);
        m_MmfPlayer = m_RawmaterialShortageItem.gameObject.GetComponent<MMF_Player>();
    }

    protected override void OnDestroy()
    {
        m_RawmaterialShortageItem.Destroy();
        base.OnDestroy();
    }

    public void OnShow(int rawmaterialId)
    {
        if (ShortageRawmaterialId == rawmaterialId)
        {
            return;
        }

        // Initialization runs before PlayForward so the feedbacks are set up before playback.
        m_MmfPlayer.Initialization();
        m_MmfPlayer.PlayForward();

        ShortageRawmaterialId = rawmaterialId;
        m_RawmaterialShortageItem.OnShow(rawmaterialId);
    }
}
