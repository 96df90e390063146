/// <summary>
/// Hosts an ExploreUnlockChestItem view on a scene-following entity. The view is created after the
/// base awake and destroyed before the base teardown.
/// </summary>
public class ExploreUnlockChestItem_AutoFollow : SceneAutoFollowEntityBase
{
    private ExploreUnlockChestItem m_ExploreUnlockChestItem;

    protected override void OnAwake()
    {
        base.OnAwake();
        m_ExploreUnlockChestItem = new ExploreUnlockChestItem();
        m_ExploreUnlockChestItem.Awake(this.gameObject);
    }

    protected override void OnDestroy()
    {
        m_ExploreUnlockChestItem.Destroy();
        base.OnDestroy();
    }
}
