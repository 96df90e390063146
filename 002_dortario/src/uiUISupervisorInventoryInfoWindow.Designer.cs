using UnityEngine;

using UnityEngine.UI;

// ReSharper disable once CheckNamespace
public class uiUISupervisorInventoryInfoWindow:MonoBehaviour
{
    public ButtonPress CloseBtn;
    
    public ScrollRect ScrollRect;
    
    private void Awake()
    {
        this.CloseBtn = this.transform.Find("#contentBg/CloseBtn").GetComponent<ButtonPress>();
        this.ScrollRect = this.transform.Find("#contentBg/ScrollRect").GetComponent<ScrollRect>();
    }
    
}
