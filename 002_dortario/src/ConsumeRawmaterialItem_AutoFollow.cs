/// <summary>
/// Hosts a ConsumeRawmaterialItem view on a scene-following entity. The view is built after the
/// base awake and destroyed before the base teardown, and OnShow passes the raw material id and the
/// consumed amount straight to it.
/// </summary>
public class ConsumeRawmaterialItem_AutoFollow : SceneAutoFollowEntityBase
{
    private ConsumeRawmaterialItem m_ConsumeRawmaterialItem;

    protected override void OnAwake()
    {
        base.OnAwake();
        m_ConsumeRawmaterialItem = new ConsumeRawmaterialItem();
        m_ConsumeRawmaterialItem.Awake(this.gameObject);
    }

    protected override void OnDestroy()
    {
        m_ConsumeRawmaterialItem.Destroy();
        base.OnDestroy();
    }

    public void OnShow(int rawmaterialId, int consumeNum)
    {
        m_ConsumeRawmaterialItem.OnShow(rawmaterialId, consumeNum);
    }
}
