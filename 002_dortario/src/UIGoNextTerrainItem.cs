/*
 * Shows one icon entry that stands either for a prop with an amount or for a system to unlock. The
 * matching Init call sets the icon, toggles the count text and unlock badge, and records the kind,
 * so a later click looks up the display name and passes it with the button's position to the
 * stored callback.
 */
using System;
using UnityEngine;
public class UIGoNextTerrainItem : UIElement
{
    [UIViewBinding]
    private uiUIGoNextTerrainItem ui;

    public int id;
    public bool isProp;
    public Action<string, Vector3> callback;
    
    protected override async ETTask OnAwake() {
        ui.Btn.AddListener(OnClickBtn);
    }

    protected override void OnDestroy() {
        // Releases the caller's delegate so the destroyed item no longer holds it.
        callback = null;
    }

    public void InitProp(int id, double count, Action<string, Vector3> callback) {
        this.id = id;
        this.callback = callback;
        isProp = true;
        ui.unlock.SetActive(false);
        ui.count.SetActive(true);
        ui.Icon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(id));
        ui.count.SetText(UnitUtils.ConvertCurrencyFormat(count));
    }
    
    public void InitSystem(int id, Action<string, Vector3> callback) {
        this.id = id;
        this.callback = callback;
        isProp = false;
        ui.unlock.SetActive(true);
        ui.count.SetActive(false);
        ui.Icon.SetSpritePath(TerrainCfgHelper.GetUnlockSystemIcon(id));
    }

    private void OnClickBtn() {
        string name = isProp ? GamePropCfgHelper.GetPropName(id) : TerrainCfgHelper.GetUnlockSystemName(id);
        callback?.Invoke(name, ui.transform.position);
    }
}
