/*
 * Holds references to every part of a pack-item slot, each found by a fixed hierarchy path in
 * Awake. The references fall into four groups under the button: supervisor, equipment, tactical
 * and other. UISupervisorPackItemSlot turns exactly one group on at a time. The count text sits
 * outside the button and is shared by all four layouts.
 */
using UnityEngine.UI;
using UnityEngine;
using Dortario.Framework;

public class uiUISupervisorPackItemSlot : MonoBehaviour
{
    public ButtonPress Btn;
    public RectTransform SupervisorSlotGroup;
    public Image SupervisorBg;
    public Image SupervisorHead;
    public Image SupervisorJob;
    public RectTransform EquipSlotGroup;
    public Image EquipSlotBG;
    public Image EquipIcon;
    public RectTransform TacticalSlotGroup;
    public Image TacticalSlotBG;
    public Image TaticalIcon;
    public HorizontalLayoutGroup StarArea;
    public Image Star;
    public RectTransform OtherSlotGroup;
    public Image OtherSlotBG;
    public Image OtherIcon;
    public MyText Count;

    private void Awake()
    {
        // The four groups below are children of Btn, so whichever one is visible sits inside the
        // clickable area.
        Btn = transform.Find("Btn").GetComponent<ButtonPress>();
        SupervisorSlotGroup = transform.Find("Btn/SupervisorSlotGroup").GetComponent<RectTransform>();
        SupervisorBg = transform.Find("Btn/SupervisorSlotGroup/SupervisorBg").GetComponent<Image>();
        SupervisorHead = transform.Find("Btn/SupervisorSlotGroup/SupervisorHead").GetComponent<Image>();
        SupervisorJob = transform.Find("Btn/SupervisorSlotGroup/SupervisorJob").GetComponent<Image>();
        EquipSlotGroup = transform.Find("Btn/EquipSlotGroup").GetComponent<RectTransform>();
        EquipSlotBG = transform.Find("Btn/EquipSlotGroup/EquipSlotBG").GetComponent<Image>();
        EquipIcon = transform.Find("Btn/EquipSlotGroup/EquipIcon").GetComponent<Image>();
        TacticalSlotGroup = transform.Find("Btn/TacticalSlotGroup").GetComponent<RectTransform>();
        TacticalSlotBG = transform.Find("Btn/TacticalSlotGroup/TacticalSlotBG").GetComponent<Image>();
        TaticalIcon = transform.Find("Btn/TacticalSlotGroup/TaticalIcon").GetComponent<Image>();
        // Star copies made in Refresh are parented here, and the horizontal layout lines them up.
        StarArea = transform.Find("Btn/TacticalSlotGroup/StarArea").GetComponent<HorizontalLayoutGroup>();
        // The template star stays in place between refreshes; only the copies made from it are
        // destroyed.
        Star = transform.Find("Btn/TacticalSlotGroup/StarArea/Star").GetComponent<Image>();
        OtherSlotGroup = transform.Find("Btn/OtherSlotGroup").GetComponent<RectTransform>();
        OtherSlotBG = transform.Find("Btn/OtherSlotGroup/OtherSlotBG").GetComponent<Image>();
        OtherIcon = transform.Find("Btn/OtherSlotGroup/OtherIcon").GetComponent<Image>();
        // Not under Btn, unlike the other parts.
        Count = transform.Find("Count").GetComponent<MyText>();
    }
}
