/*
 * Caches the layout group, size fitter and canvas group of the "CurrencyParent" child at Awake, so
 * callers can use them as fields without further lookups.
 */
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

/* uiStart */
public class uiUIActMainCurrencyItem : MonoBehaviour
{
    public HorizontalLayoutGroup CurrencyParent_HorizontalLayoutGroup;
    public ContentSizeFitter CurrencyParent_ContentSizeFitter;
    public CanvasGroup CurrencyParent_CanvasGroup;
    private void Awake()
    {
        // If the child is missing, Transform.Find returns null and the GetComponent call throws.
        CurrencyParent_HorizontalLayoutGroup = transform.Find("CurrencyParent").GetComponent<HorizontalLayoutGroup>();
        CurrencyParent_ContentSizeFitter = transform.Find("CurrencyParent").GetComponent<ContentSizeFitter>();
        CurrencyParent_CanvasGroup = transform.Find("CurrencyParent").GetComponent<CanvasGroup>();
    }

    /* uiEnd */
}
