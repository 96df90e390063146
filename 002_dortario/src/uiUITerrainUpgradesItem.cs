/*
 * Caches the parts of a terrain upgrade row in Awake by fixed child paths: the icon and sub icon,
 * name, description, the upgrade button with its CostButton, the price text and the red dot.
 * UITerrainUpgradesItem reads these fields.
 */
using UnityEngine;

public class uiUITerrainUpgradesItem : MonoBehaviour
{
    public UnityEngine.UI.Image UpgradeIcon;
    public UnityEngine.UI.Image SubIcon;
    public UnityEngine.UI.Text UpgradeName;
    public UnityEngine.UI.Text UpgradeDescription;
    public UnityEngine.UI.Button Upgrade_Button;
    public CostButton Upgrade_CostButton;
    public MyText Price;
    public UnityEngine.UI.Image RedDot;

    private void Awake()
    {
        UpgradeIcon = this.transform.Find("UpgradeIcon").GetComponent<UnityEngine.UI.Image>();
        SubIcon = this.transform.Find("UpgradeIcon/SubIcon").GetComponent<UnityEngine.UI.Image>();
        UpgradeName = this.transform.Find("UpgradeName").GetComponent<UnityEngine.UI.Text>();
        UpgradeDescription = this.transform.Find("UpgradeDescription").GetComponent<UnityEngine.UI.Text>();
        // Upgrade_Button and Upgrade_CostButton sit on the same Upgrade object, so the price
        // stored on the CostButton belongs to the clickable button.
        Upgrade_Button = this.transform.Find("Upgrade").GetComponent<UnityEngine.UI.Button>();
        Upgrade_CostButton = this.transform.Find("Upgrade").GetComponent<CostButton>();
        Price = this.transform.Find("Upgrade/#/Price").GetComponent<MyText>();
        RedDot = this.transform.Find("Upgrade/RedDot").GetComponent<UnityEngine.UI.Image>();
    }
}
