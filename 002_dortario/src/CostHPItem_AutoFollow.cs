/// <summary>
/// Hosts a CostHPItem view on a scene-following entity. OnShow passes the HP cost together with
/// this entity's Hide method, so the view can hide its own host.
/// </summary>
public class CostHPItem_AutoFollow : SceneAutoFollowEntityBase
{
    private CostHPItem m_CostHPItem;

    protected override void OnAwake()
    {
        base.OnAwake();
        m_CostHPItem = new CostHPItem();
        m_CostHPItem.Awake(this.gameObject);
    }

    protected override void OnDestroy()
    {
        m_CostHPItem.Destroy();
        base.OnDestroy();
    }

    public void OnShow(double costHp)
    {
        m_CostHPItem.OnShow(costHp, Hide);
    }
}
