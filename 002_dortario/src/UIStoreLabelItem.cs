/*
 * Draws an unselected store page tab. InitView stores the page and a click callback, sets the tab
 * icon from the page config, and syncs the red dot. A click then reports the page back through
 * that callback. The owner can set the tab's width. For the BlackFriday page only, an activity
 * bubble prefab is loaded the first time it is needed and then toggled on and off.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class UIStoreLabelItem : UIElement
{
    [UIViewBindingAttribute]
    private uiUIStoreLabelItem ui;
    /// <summary>
    /// Set by InitView. UpdateRedDot, OnBtnClick and UpdateBubbleShowState read it, so InitView has
    /// to come first.
    /// </summary>
    private StorePageEnum page;
    private RectTransform rectTransform;
    /// <summary>
    /// 点击回调
    /// </summary>
    private Action<StorePageEnum> callBack;
    /// <summary>
    /// Stays null until the first bubble load completes, then the same instance is reused and only
    /// toggled.
    /// </summary>
    private Transform bubbleTrans;
    protected override async ETTask OnAwake()
    {
        this.ui.Btn.AddListener(this.OnBtnClick);
        this.rectTransform = this.ui.transform as RectTransform;
    }

    protected override void OnDestroy()
    {

    }

    public void InitView(StorePageEnum page, Action<StorePageEnum> callBack)
    {
        this.page = page;
        this.callBack = callBack;
        
        var pageConfig = StoreCfgHelper.GetStorePage(page);
        
        this.ui.Icon.SetSpritePath(pageConfig.page.BtnIconPath);
        
        this.UpdateRedDot();
    }

    public void UpdateRedDot()
    {
        this.ui.RedDot.gameObject.SetActive(GameEntity.Store.IsShowPageTagRedDot(this.page));
    }

    public void UpdateWidth(float width)
    {
        // Only the width changes; the current height is kept.
        this.rectTransform.sizeDelta = new Vector2(width, this.rectTransform.sizeDelta.y);
    }

    private void OnBtnClick()
    {
        // Before InitView there is no callback, so a click does nothing.
        this.callBack?.Invoke(this.page);
    }

    public async ETTask UpdateBubbleShowState(bool isShow)
    {
        // For any other page this method returns without doing anything.
        if (this.page == StorePageEnum.BlackFriday)
        {
            if (!isShow)
            {
                if (this.bubbleTrans != null)
                    this.bubbleTrans.gameObject.SetActive(false);
                return;
            }
            
            if (this.bubbleTrans == null)
            {
                var bubbleGo = await GameEntity.LoaderCtrl.InstantiateGameObject("Assets/ResBundles/Prefabs/UI/Store/UIActivityBubble.prefab", transform); 
                //等待加载期间气泡可能已被创建，所以要再次检查
                if (this.bubbleTrans != null)
                {
                    // The late-loaded copy is discarded, so the tab never holds two bubbles. The
                    // existing bubble keeps whatever active state it already has.
                    UnityEngine.Object.Destroy(bubbleGo);
                    return;
                }
                var bubbleRT = bubbleGo.GetComponent<RectTransform>();
                // The bubble is placed at anchored position (0, 60, 0). If the prefab root has no
                // RectTransform, the null-conditional call skips the placement.
                bubbleRT?.SetAnchoredPos3D(new Vector3(0, 60, 0));
                this.bubbleTrans = bubbleGo.transform;
            }
            
            this.bubbleTrans.gameObject.SetActive(true);
        }
    }
}
