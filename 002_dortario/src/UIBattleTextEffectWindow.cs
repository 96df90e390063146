/*
 * Window for battle text effects. On awake it passes the game object of the bound
 * tf_battleTextEffectItem transform to its single text-effect item.
 */
using Dortario.Framework;
using Dortario.Game;

[UIWindowConfigBinding((int)UIWindowEnum.BattleTextEffect)]
public class UIBattleTextEffectWindow : UIWindow
{
    [UIViewBinding]
    private uiUIBattleTextEffectWindow ui;
    UIBattleTextEffectItem _text_effectItem = new UIBattleTextEffectItem();

    protected override async ETTask OnAwake()
    {
        _text_effectItem.Awake(ui.tf_battleTextEffectItem.gameObject);
    }

    protected override void OnDestroy()
    {
    }
}
