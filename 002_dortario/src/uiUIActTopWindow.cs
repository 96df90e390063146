/*
 * Caches the background image, the settings item's RectTransform and the currency item's
 * GameObject that UIActTopWindow builds its sub-items on.
 */
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

/* uiStart */
public class uiUIActTopWindow : MonoBehaviour
{
    public Image imgBg;
    public RectTransform UIMainSettingsItem;
    public GameObject uiUIActMainCurrencyItem;
    private void Awake()
    {
        imgBg = transform.Find("imgBg").GetComponent<Image>();
        // The '#' characters are part of the child object names in the hierarchy paths.
        UIMainSettingsItem = transform.Find("imgBg/UIMainSettingsItem#").GetComponent<RectTransform>();
        uiUIActMainCurrencyItem = transform.Find("imgBg/ui#UIActMainCurrencyItem").gameObject;
    }

    /* uiEnd */
}
