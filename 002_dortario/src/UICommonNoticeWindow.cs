/*
 * Notice window whose close button closes it; InitView treats title and content as text IDs, not
 * literal strings, and sets the header and scrolling body.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using DG.Tweening;

[UIWindowConfigBinding(160)]
public class UICommonNoticeWindow : UIWindow
{
    [UIViewBinding]
    private uiUICommonNoticeWindow ui;
    
    protected override async ETTask OnAwake()
    {
        ui.btnClose.onClick.AddListener(ToCloseWindow);

    }

    protected override void OnDestroy()
    {
    }

    public void InitView(string title, string content)
    {
        ui.title.SetTextID(title);
        ui.txtMid.SetTextID(content);
    }
}
