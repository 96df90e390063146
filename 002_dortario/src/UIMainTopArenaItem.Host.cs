/*
 * Wires the arena ticket button and fills its count, then starts hidden.
 */
using Dortario;
using Dortario.Framework;
using ET;

partial class UIMainTopArenaItem : UIElement
{
    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClickBtn);
        UpdateView();
        // Only ShowArenaCurrency on the currency bar makes it visible.
        ui.SetActive(false);
    }
    
    protected override void OnDestroy()
    {
    }
}
