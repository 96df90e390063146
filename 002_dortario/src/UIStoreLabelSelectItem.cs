/*
 * The selected-state version of a store tab. InitView sets the selected icon and the localised tag
 * name from the page config. The red dot and width are updated when the owner asks. Showing and
 * hiding works through the CanvasGroup's alpha instead of deactivating the object.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIStoreLabelSelectItem : UIElement
{
    [UIViewBindingAttribute]
    private uiUIStoreLabelSelectItem ui;
    private StorePageEnum page;
    
    private CanvasGroup canvasGroup;
    private RectTransform rectTransform;
    
    protected override async ETTask OnAwake()
    {
        // UpdateShowState needs a CanvasGroup on the bound root object.
        this.canvasGroup = this.ui.GetComponent<CanvasGroup>();
        this.rectTransform = this.ui.transform as RectTransform;
    }

    protected override void OnDestroy()
    {

    }

    public void InitView(StorePageEnum page)
    {
        this.page = page;

        var pageConfig = StoreCfgHelper.GetStorePage(page);
        
        this.ui.Icon.SetSpritePath(pageConfig.page.btnSelectIconPath);
        
        this.ui.TagName.SetTextID(pageConfig.page.Name);
    }

    public void UpdateRedDot()
    {
        this.ui.RedDot.gameObject.SetActive(GameEntity.Store.IsShowPageTagRedDot(this.page));
    }

    public void UpdateWidth(float width)
    {
        this.rectTransform.sizeDelta = new Vector2(width, this.rectTransform.sizeDelta.y);
    }

    public void UpdateShowState(bool isShow)
    {
        // Alpha 0 makes the tab invisible while it stays active, so its layout size is kept.
        this.canvasGroup.alpha = (isShow ? 1 : 0);
    }
}
