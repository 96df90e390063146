/*
 * Resolves every widget of the flag window by fixed paths under #MainContent when Unity calls
 * Awake, so UIFlagWindow can use them as fields. Buttons, texts and red dots are fetched as
 * components. The two child panels are kept as plain GameObjects for their own elements to bind
 * to.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario.Framework;


public class uiUIFlagWindow : MonoBehaviour
{
    public ButtonPress BtnClose;
    public ButtonPress BtnThread;
    public MyText txtThreadNum;
    public ButtonPress BtnGoldThread;
    public MyText txtGoldThreadNum;
    public ButtonPress BtnRankDetail;
    public UnityEngine.UI.HorizontalLayoutGroup BtnGroup;
    public ButtonPress BtnEquip;
    public MyText txtBtnEquip;
    public UnityEngine.UI.Image btnEquipRedDot;
    /// <summary>
    /// The upgrade button holds two nodes: a level node with its cost text and a rank node with its
    /// red dot. UIFlagWindow shows one of them at a time.
    /// </summary>
    public ButtonPress BtnUpgrade;
    public RectTransform BtnUpgradeLvNode;
    public MyText txtUpgradeNeed;
    public RectTransform BtnUpgradeRankNode;
    public UnityEngine.UI.Image btnUpgradeRedDot;
    public GameObject uiUIFlagShortInfoItem;
    public GameObject uiUIAllFlagsItem;

    void Awake()
    {
        BtnClose = transform.Find("#MainContent/BtnClose").GetComponent<ButtonPress>();
        BtnThread = transform.Find("#MainContent/BtnThread").GetComponent<ButtonPress>();
        txtThreadNum = transform.Find("#MainContent/BtnThread/txtThreadNum").GetComponent<MyText>();
        BtnGoldThread = transform.Find("#MainContent/BtnGoldThread").GetComponent<ButtonPress>();
        txtGoldThreadNum = transform.Find("#MainContent/BtnGoldThread/txtGoldThreadNum").GetComponent<MyText>();
        BtnRankDetail = transform.Find("#MainContent/BtnRankDetail").GetComponent<ButtonPress>();
        BtnGroup = transform.Find("#MainContent/BtnGroup").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        BtnEquip = transform.Find("#MainContent/BtnGroup/BtnEquip").GetComponent<ButtonPress>();
        txtBtnEquip = transform.Find("#MainContent/BtnGroup/BtnEquip/txtBtnEquip").GetComponent<MyText>();
        btnEquipRedDot = transform.Find("#MainContent/BtnGroup/BtnEquip/btnEquipRedDot").GetComponent<UnityEngine.UI.Image>();
        BtnUpgrade = transform.Find("#MainContent/BtnGroup/BtnUpgrade").GetComponent<ButtonPress>();
        BtnUpgradeLvNode = transform.Find("#MainContent/BtnGroup/BtnUpgrade/BtnUpgradeLvNode").GetComponent<RectTransform>();
        // The cost text sits under a child named # inside the level node.
        txtUpgradeNeed = transform.Find("#MainContent/BtnGroup/BtnUpgrade/BtnUpgradeLvNode/#/txtUpgradeNeed").GetComponent<MyText>();
        BtnUpgradeRankNode = transform.Find("#MainContent/BtnGroup/BtnUpgrade/BtnUpgradeRankNode").GetComponent<RectTransform>();
        btnUpgradeRedDot = transform.Find("#MainContent/BtnGroup/BtnUpgrade/BtnUpgradeRankNode/btnUpgradeRedDot").GetComponent<UnityEngine.UI.Image>();
        // The child panels are found by names containing ui#, and only their GameObjects are
        // stored. UIFlagWindow passes each one to the matching child element's Awake.
        uiUIFlagShortInfoItem = transform.Find("#MainContent/ui#UIFlagShortInfoItem").gameObject;
        uiUIAllFlagsItem = transform.Find("#MainContent/ui#UIAllFlagsItem").gameObject;
    }
}
