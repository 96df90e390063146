/*
 * In Awake, binds the terrain-upgrade window's title, close button, scroll view, content, Max
 * block and the two sub-item roots by path. The sub-item roots are stored as plain GameObjects so
 * the window can pass them into each sub-item's Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUITerrainUpgradesWindow : MonoBehaviour
{
    public MyText Title;
    public Button Close;
    public ScrollRect Scroll;
    public RectTransform Content;
    /// <summary>
    /// Max is the layout block the window turns on when there are no upgrades left to list.
    /// </summary>
    public VerticalLayoutGroup Max;
    public GameObject uiUITerrainUpgradeSavingPotItem;
    public GameObject uiUITerrainUpgradeImmediatelyGetItem;

    private void Awake()
    {
        Title = this.transform.Find("#/Title").GetComponent<MyText>();
        Close = this.transform.Find("#/Close").GetComponent<UnityEngine.UI.Button>();
        Scroll = this.transform.Find("#/Scroll").GetComponent<ScrollRect>();
        Content = this.transform.Find("#/Scroll/Content").GetComponent<RectTransform>();
        Max = this.transform.Find("#/Max").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        uiUITerrainUpgradeSavingPotItem = this.transform.Find("ui#UITerrainUpgradeSavingPotItem").gameObject;
        uiUITerrainUpgradeImmediatelyGetItem = this.transform.Find("ui#UITerrainUpgradeImmediatelyGetItem").gameObject;
    }
}
