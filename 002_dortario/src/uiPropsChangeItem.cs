/*
 * Resolves the change popup's nodes by path on Awake. Three components share the CavansGroup node,
 * which sits inside tranContent. Scaling tranContent and tweening CavansGroup therefore act on
 * nested transforms and their effects multiply.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiPropsChangeItem : MonoBehaviour
{  
    public RectTransform tranContent;
    public HorizontalLayoutGroup CavansGroup_HorizontalLayoutGroup;
    public ContentSizeFitter CavansGroup_ContentSizeFitter;
    /// <summary>
    /// Fading this canvas group fades the icon and the number together.
    /// </summary>
    public CanvasGroup CavansGroup_CanvasGroup;
    public Image Icon;
    public Text Num;
    
    private void Awake()
    {
        tranContent = transform.Find("tranContent").GetComponent<RectTransform>();
        CavansGroup_HorizontalLayoutGroup = transform.Find("tranContent/CavansGroup").GetComponent<HorizontalLayoutGroup>();
        CavansGroup_ContentSizeFitter = transform.Find("tranContent/CavansGroup").GetComponent<ContentSizeFitter>();
        CavansGroup_CanvasGroup = transform.Find("tranContent/CavansGroup").GetComponent<CanvasGroup>();
        Icon = transform.Find("tranContent/CavansGroup/Icon").GetComponent<Image>();
        Num = transform.Find("tranContent/CavansGroup/Num").GetComponent<Text>();
    }
}   
