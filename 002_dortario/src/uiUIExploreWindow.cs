/*
 * Finds the root GameObject of each of the thirteen explore sub-items in Awake and exposes them as
 * public fields. UIExploreWindow passes these objects to the matching controllers in its OnAwake.
 */
using UnityEngine;

public class uiUIExploreWindow : MonoBehaviour
{
    public GameObject uiUIExplorePlayerPowerItem;
    public GameObject uiUIExplorePlayerBattleAttrsItem;
    public GameObject uiUIExploreAllEquipSlotsItem;
    public GameObject uiUIExploreTacticalsItem;
    public GameObject uiUIExplorePetItem;
    public GameObject uiUIExploreFlagItem;
    public GameObject uiUIExploreAutoBtnItem;
    public GameObject uiUIExploreBtnItem;
    public GameObject uiUIExploreUpgardeBtnItem;
    public GameObject uiUIExploreBossBtnItem;
    public GameObject uiUIExplorePlayerInfoItem;
    public GameObject uiUIBattleTextEffectItem;
    public GameObject uiUIAFKIncomeBtn;

    private void Awake()
    {
        // Nine of the items are looked up under "#bg".
        uiUIExplorePlayerPowerItem = transform.Find("#bg/ui#UIExplorePlayerPowerItem").gameObject;
        uiUIExplorePlayerBattleAttrsItem = transform.Find("#bg/ui#UIExplorePlayerBattleAttrsItem").gameObject;
        uiUIExploreAllEquipSlotsItem = transform.Find("#bg/ui#UIExploreAllEquipSlotsItem").gameObject;
        uiUIExploreTacticalsItem = transform.Find("#bg/ui#UIExploreTacticalsItem").gameObject;
        uiUIExplorePetItem = transform.Find("#bg/ui#UIExplorePetItem").gameObject;
        uiUIExploreFlagItem = transform.Find("#bg/ui#UIExploreFlagItem").gameObject;
        uiUIExploreAutoBtnItem = transform.Find("#bg/ui#UIExploreAutoBtnItem").gameObject;
        uiUIExploreBtnItem = transform.Find("#bg/ui#UIExploreBtnItem").gameObject;
        uiUIExploreUpgardeBtnItem = transform.Find("#bg/ui#UIExploreUpgardeBtnItem").gameObject;
        // The boss button, the player info, the battle text effect and the AFK income button are
        // looked up directly under this transform rather than under "#bg".
        uiUIExploreBossBtnItem = transform.Find("ui#UIExploreBossBtnItem").gameObject;
        uiUIExplorePlayerInfoItem = transform.Find("ui#UIExplorePlayerInfoItem").gameObject;
        uiUIBattleTextEffectItem = transform.Find("ui#UIBattleTextEffectItem").gameObject;
        uiUIAFKIncomeBtn = transform.Find("ui#UIAFKIncomeBtn").gameObject;
    }
}
