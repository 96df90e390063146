/*
 * Base for store UI elements. It remembers the page the element belongs to and shows or hides the
 * element's GameObject, using either StoreCfgHelper's page visibility rule or an explicit flag.
 */
using Dortario.PB;
using Dortario.Framework;
using ET;

public abstract class UIStoreElementItem : UIElement
{
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    protected StorePageEnum Page { get; private set; }

    public bool IsShowing { get; private set; }

    public virtual void InitElement(StorePageEnum page)
    {
        Page = page;
    }

    public virtual void UpdateElement(StoreProductEnum purchasedProduct = StoreProductEnum.none)
    { }

    public virtual void UpdateActiveStatus()
    {
        bool show = StoreCfgHelper.IsStorePageShow(Page);
        UpdateActiveStatus(show);
    }

    public virtual void UpdateActiveStatus(bool show)
    {
        IsShowing = show;

        // IsShowing is updated every time, but SetActive is called only when the state actually
        // changes.
        if (gameObject.activeSelf != show)
        {
            gameObject.SetActive(show);
        }
    }

    public virtual float GetChildPageLocalPosY(int index)
    {
        return 0;
    }
}
