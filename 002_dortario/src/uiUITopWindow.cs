/*
 * Caches references to the top window's background, settings, role and currency children in Awake,
 * found by hierarchy path. Each path must match the prefab's child names, including the # markers,
 * or the lookup throws.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class uiUITopWindow : MonoBehaviour
{
    public Image imgBg;
    public RectTransform UIMainSettingsItem;
    public GameObject uiUIMainRoleItem;
    public GameObject uiUIMainCurrencyItem;

    private void Awake()
    {
        imgBg = this.transform.Find("imgBg").GetComponent<Image>();
        UIMainSettingsItem = this.transform.Find("imgBg/UIMainSettingsItem#").GetComponent<RectTransform>();
        uiUIMainRoleItem = this.transform.Find("imgBg/ui#UIMainRoleItem").gameObject;
        uiUIMainCurrencyItem = this.transform.Find("imgBg/ui#UIMainCurrencyItem").gameObject;
    }
}
