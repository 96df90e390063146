/*
 * Holds references to the pet button group's controls, found by child path when Unity calls Awake.
 * Each path must match the prefab hierarchy: a missing path makes Find return null, and the
 * GetComponent call on it then throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIPetBtnGroupItem : MonoBehaviour
{
    public Button FeedBtn1;
    public MyText BoneCount1;
    public Button FeedBtn2;
    public MyText BoneCount2;
    public Button EquipBtn;
    public MyText EquipBtnTxt;
    public Image Equipped;
    public Button GetPetBtn;
    public Image getPetRedDot;
    public Button FuseBtn;
    public ButtonPress NotCanFuseBtn;

    private void Awake()
    {
        // Paths are relative to this object; each bone count label sits under its feed button and
        // the red dot sits under GetPetBtn.
        FeedBtn1 = transform.Find("FeedBtn1").GetComponent<Button>();
        BoneCount1 = transform.Find("FeedBtn1/BoneCount1").GetComponent<MyText>();
        FeedBtn2 = transform.Find("FeedBtn2").GetComponent<Button>();
        BoneCount2 = transform.Find("FeedBtn2/BoneCount2").GetComponent<MyText>();
        EquipBtn = transform.Find("EquipBtn").GetComponent<Button>();
        EquipBtnTxt = transform.Find("EquipBtn/EquipBtnTxt").GetComponent<MyText>();
        Equipped = transform.Find("Equipped").GetComponent<Image>();
        GetPetBtn = transform.Find("GetPetBtn").GetComponent<Button>();
        getPetRedDot = transform.Find("GetPetBtn/getPetRedDot").GetComponent<Image>();
        FuseBtn = transform.Find("FuseBtn").GetComponent<Button>();
        NotCanFuseBtn = transform.Find("NotCanFuseBtn").GetComponent<ButtonPress>();
    }
}
