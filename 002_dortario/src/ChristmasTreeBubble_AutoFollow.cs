/// <summary>
/// Hosts a ChristmasTreeBubble view on a scene-following entity. The view is built after the base
/// awake and destroyed after the base teardown, and SetActive and UpdateView only forward to it.
/// </summary>
public class ChristmasTreeBubble_AutoFollow : SceneAutoFollowEntityBase
{
    private ChristmasTreeBubble m_bubble;

    protected override void OnAwake()
    {
        base.OnAwake();
        m_bubble = new ChristmasTreeBubble();
        m_bubble.Awake(this.gameObject);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        m_bubble.Destroy();
    }

    public void SetActive(bool isShow)
    {
        m_bubble.SetActivatedState(isShow);
    }

    public void UpdateView()
    {
        m_bubble.UpdateView();
    }
}
