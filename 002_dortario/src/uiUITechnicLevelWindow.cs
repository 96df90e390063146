/*
 * Caches the technic level window's close button, blueprint icon and three area item root objects
 * in Awake using fixed child paths. If a child is renamed or moved, Find returns null and the
 * chained call throws.
 */
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable InconsistentNaming

public class uiUITechnicLevelWindow : MonoBehaviour
{
    public Button CloseBtn;
    public Image BlueprintIcon;
    public GameObject uiUITechnicQualityAreaItem;
    public GameObject uiUITechnicUpgradeAreaItem;
    public GameObject uiUIUpgradingAreaItem;

    void Awake()
    {
        CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<Button>();
        BlueprintIcon = transform.Find("#Bg/#Blueprint/BlueprintIcon").GetComponent<Image>();
        // The three area entries are stored as GameObjects rather than components, and two of them
        // sit under a deeper shared child.
        this.uiUITechnicQualityAreaItem = this.transform.Find("#Bg/ui#UITechnicQualityAreaItem").gameObject;
        this.uiUITechnicUpgradeAreaItem = this.transform.Find("#Bg/#/ui#UITechnicUpgradeAreaItem").gameObject;
        this.uiUIUpgradingAreaItem = this.transform.Find("#Bg/#/ui#UIUpgradingAreaItem").gameObject;
    }
}
