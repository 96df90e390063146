/*
 * Caches the five child containers under "#Bg" whose objects UIActBottomWindow passes to its
 * sub-elements' Awake. Each node name ends with "#".
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIActBottomWindow : MonoBehaviour
{
    /// <summary>
    /// Only the GameObject of each of these is used, to host a sub-element.
    /// </summary>
    public RectTransform UIActMainLeaderboardItem ;
    public RectTransform UIActMainDeviceItem ;
    public RectTransform UIMainDoubleItem ;
    public RectTransform UIActMainManagerItem ;
    public RectTransform UIMainStoreItem ;
    
    private void Awake()
    {
        this.UIActMainLeaderboardItem = this.transform.Find("#Bg/UIActMainLeaderboardItem#").GetComponent<RectTransform>();
        this.UIActMainDeviceItem = this.transform.Find("#Bg/UIActMainDeviceItem#").GetComponent<RectTransform>();
        this.UIMainDoubleItem = this.transform.Find("#Bg/UIMainDoubleItem#").GetComponent<RectTransform>();
        this.UIActMainManagerItem = this.transform.Find("#Bg/UIActMainManagerItem#").GetComponent<RectTransform>();
        this.UIMainStoreItem = this.transform.Find("#Bg/UIMainStoreItem#").GetComponent<RectTransform>();
    }
}
