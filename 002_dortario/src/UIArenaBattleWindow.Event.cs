/*
 * Arena battle window that owns one battle text-effect item: OnAwake awaits its setup on the bound
 * tf_battleTextEffectItem object, and OnDestroy tears it down.
 */
using ET;
using Dortario.Framework;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.ArenaBattle)]
public class UIArenaBattleWindow: UIWindow
{
    [UIViewBinding]
    private uiUIArenaBattleWindow ui;

    protected override async ETTask OnAwake()
    {
       await uiUIBattleTextEffectItem.Awake(ui.tf_battleTextEffectItem.gameObject,null);

    }

    protected override void OnDestroy()
    {
        uiUIBattleTextEffectItem.Destroy();
    }

    private UIBattleTextEffectItem uiUIBattleTextEffectItem = new UIBattleTextEffectItem();
}
