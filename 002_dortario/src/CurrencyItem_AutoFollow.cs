/// <summary>
/// Wraps a CurrencyItem view in a scene-following entity. The view is created and started
/// asynchronously in OnAwake and torn down before the base cleanup in OnDestroy. The public methods
/// forward price, icon, pivot and width changes to it, and OnShow falls back to a coin icon asset
/// path when no icon path is given.
/// </summary>
public class CurrencyItem_AutoFollow : SceneAutoFollowEntityBase
{
    private CurrencyItem m_CurrencyItem;

    protected override void OnAwake()
    {
        base.OnAwake();
        m_CurrencyItem = new CurrencyItem();
        m_CurrencyItem.Awake(this.gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        m_CurrencyItem.Destroy();
        base.OnDestroy();
    }

    public void OnShow(double price, bool needIcon = true,
        string iconPath ="Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_Coin_M.png")
    {
        m_CurrencyItem.OnShow(price, needIcon, iconPath);
    }

    public void ChangePrice(double price)
    {
        m_CurrencyItem.ChangePrice(price);
    }

    public void ChangePivot(UnityEngine.Vector2 pivot)
    {
        m_CurrencyItem.ChangePivot(pivot);
    }

    public void ChangeWidth(float width)
    {
        m_CurrencyItem.ChangeWidth(width);
    }
}
