/*
 * Hosts thirteen child item controllers for the explore screen and exposes two finger-guide
 * helpers. Each controller is created when its field is initialised. OnAwake binds each controller
 * to the matching GameObject on the bound view `ui`, and OnDestroy tears each one down. The Awake
 * calls are started with Coroutine() and not awaited, so OnAwake returns before any child
 * finishes, and the children may finish in any order. The finger helpers read the finger image of
 * the explore button or boss button controller, so they rely on that controller's Awake having
 * run.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.UIExploreWindow)]
public class UIExploreWindow:UIWindow
{
    [UIViewBinding]
    private uiUIExploreWindow ui;   
    private UIExplorePlayerPowerItem uiUIExplorePlayerPowerItem=new UIExplorePlayerPowerItem();
    private UIExplorePlayerBattleAttrsItem uiUIExplorePlayerBattleAttrsItem=new UIExplorePlayerBattleAttrsItem();
    private UIExploreAllEquipSlotsItem uiUIExploreAllEquipSlotsItem=new UIExploreAllEquipSlotsItem();
    private UIExploreTacticalsItem uiUIExploreTacticalsItem=new UIExploreTacticalsItem();
    private UIExploreFlagItem uiUIExploreFlagItem=new UIExploreFlagItem();
    private UIExploreUpgardeBtnItem uiUIExploreUpgardeBtnItem=new UIExploreUpgardeBtnItem();
    private UIExploreBtnItem uiUIExploreBtnItem=new UIExploreBtnItem();
    private UIExploreAutoBtnItem uiUIExploreAutoBtnItem=new UIExploreAutoBtnItem();
    private UIExploreBossBtnItem uiUIExploreBossBtnItem=new UIExploreBossBtnItem();
    private UIExplorePlayerInfoItem uiUIExplorePlayerInfoItem=new UIExplorePlayerInfoItem();
    private UIBattleTextEffectItem uiUIBattleTextEffectItem=new UIBattleTextEffectItem();
    private UIExplorePetItem uiUIExplorePetItem=new UIExplorePetItem();
    private UIAFKIncomeBtn uiUIAFKIncomeBtn=new UIAFKIncomeBtn();
    /// <summary>
    /// Contains no await, so it completes as soon as all thirteen child Awake calls have been
    /// started.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        uiUIExplorePlayerPowerItem.Awake(ui.uiUIExplorePlayerPowerItem).Coroutine();
        uiUIExplorePlayerBattleAttrsItem.Awake(ui.uiUIExplorePlayerBattleAttrsItem).Coroutine();
        uiUIExploreAllEquipSlotsItem.Awake(ui.uiUIExploreAllEquipSlotsItem).Coroutine();
        uiUIExploreTacticalsItem.Awake(ui.uiUIExploreTacticalsItem).Coroutine();
        uiUIExploreFlagItem.Awake(ui.uiUIExploreFlagItem).Coroutine();
        uiUIExploreUpgardeBtnItem.Awake(ui.uiUIExploreUpgardeBtnItem).Coroutine();
        uiUIExploreBtnItem.Awake(ui.uiUIExploreBtnItem).Coroutine();
        uiUIExploreAutoBtnItem.Awake(ui.uiUIExploreAutoBtnItem).Coroutine();
        uiUIExploreBossBtnItem.Awake(ui.uiUIExploreBossBtnItem).Coroutine();
        uiUIExplorePlayerInfoItem.Awake(ui.uiUIExplorePlayerInfoItem).Coroutine();
        uiUIBattleTextEffectItem.Awake(ui.uiUIBattleTextEffectItem).Coroutine();
        uiUIExplorePetItem.Awake(ui.uiUIExplorePetItem).Coroutine();
        uiUIAFKIncomeBtn.Awake(ui.uiUIAFKIncomeBtn).Coroutine();
    }
    /// <summary>
    /// Calls Destroy on the same thirteen controllers, in the same order as OnAwake started them.
    /// </summary>
    protected override void OnDestroy()
    {
        uiUIExplorePlayerPowerItem.Destroy();
        uiUIExplorePlayerBattleAttrsItem.Destroy();
        uiUIExploreAllEquipSlotsItem.Destroy();
        uiUIExploreTacticalsItem.Destroy();
        uiUIExploreFlagItem.Destroy();
        uiUIExploreUpgardeBtnItem.Destroy();
        uiUIExploreBtnItem.Destroy();
        uiUIExploreAutoBtnItem.Destroy();
        uiUIExploreBossBtnItem.Destroy();
        uiUIExplorePlayerInfoItem.Destroy();
        uiUIBattleTextEffectItem.Destroy();
        uiUIExplorePetItem.Destroy();
        uiUIAFKIncomeBtn.Destroy();
    }
    /// <summary>
    /// Passes the same arguments to PlayFingerAuto as PlayBattleFinger, except that the second
    /// argument is 1 instead of 3, and it does not touch the finger's scale.
    /// </summary>
    public void PlayExploreFinger()
    {
        var fingerImgRect = uiUIExploreBtnItem.GetFingerImage().GetComponent<RectTransform>();
        GameEntity.Finger.PlayFingerAuto(fingerImgRect, 1, 60f, 2, 1);
    }
    /// <summary>
    /// The scale stays on the finger's RectTransform after this call; calling again with the
    /// default of 1 sets x and y back to 1, and z is always 1.
    /// </summary>
    public void PlayBattleFinger(float scale = 1)
    {
        var fingerImgRect = uiUIExploreBossBtnItem.GetFingerImage().GetComponent<RectTransform>();
        fingerImgRect.localScale = new Vector3(scale, scale, 1);

        GameEntity.Finger.PlayFingerAuto(fingerImgRect, 3, 60, 2, 1);
    }
}
