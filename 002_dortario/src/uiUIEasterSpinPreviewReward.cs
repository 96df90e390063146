/*
 * Caches the preview reward slot's child components by fixed paths in Awake. Three slot
 * backgrounds each own their children: the common slot button with Icon, the tactical slot with
 * its icon and star row, and the equipment slot with its icon. Count sits at the root, so it shows
 * whichever slot is active.
 */
using TMPro;
using Spine.Unity;
using Spine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class uiUIEasterSpinPreviewReward : MonoBehaviour
{
    public ButtonPress CommonSlotBG = null;
    public UnityEngine.UI.Image Icon = null;
    public UnityEngine.UI.Image TacticalSlotBG = null;
    public UnityEngine.UI.Image TaticalIcon = null;
    public UnityEngine.UI.HorizontalLayoutGroup StarArea = null;
    public UnityEngine.UI.Image Star = null;
    public UnityEngine.UI.Image EquipSlotBG = null;
    public UnityEngine.UI.Image EquipIcon = null;
    public MyText Count = null;

    private void Awake()
    {
        CommonSlotBG = transform.Find("CommonSlotBG").GetComponent<ButtonPress>();
        Icon = transform.Find("CommonSlotBG/Icon").GetComponent<UnityEngine.UI.Image>();
        TacticalSlotBG = transform.Find("TacticalSlotBG").GetComponent<UnityEngine.UI.Image>();
        TaticalIcon = transform.Find("TacticalSlotBG/TaticalIcon").GetComponent<UnityEngine.UI.Image>();
        StarArea = transform.Find("TacticalSlotBG/StarArea").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        // Star is the template image that UIEasterSpinPreviewReward clones into StarArea.
        Star = transform.Find("TacticalSlotBG/StarArea/Star").GetComponent<UnityEngine.UI.Image>();
        EquipSlotBG = transform.Find("EquipSlotBG").GetComponent<UnityEngine.UI.Image>();
        EquipIcon = transform.Find("EquipSlotBG/EquipIcon").GetComponent<UnityEngine.UI.Image>();
        Count = transform.Find("Count").GetComponent<MyText>();
    }
}
