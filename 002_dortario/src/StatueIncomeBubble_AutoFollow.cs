/// <summary>
/// Hosts a StatueIncomeBubble view on a scene-following entity. OnAwake builds the view on this
/// GameObject after the base sets up the CanvasGroup. SetActive and UpdateView forward to the view,
/// and OnDestroy destroys the view after the base teardown.
/// </summary>
public class StatueIncomeBubble_AutoFollow : SceneAutoFollowEntityBase
{
    private StatueIncomeBubble m_bubble;

    protected override void OnAwake()
    {
        base.OnAwake();

        m_bubble = new StatueIncomeBubble();
        m_bubble.Awake(gameObject, null);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        m_bubble.Destroy();
    }

    public void SetActive (bool isShow)
    {
        m_bubble.SetActivatedState(isShow);
    }

    public void UpdateView ()
    {
        m_bubble.UpdateView();
    }
}
