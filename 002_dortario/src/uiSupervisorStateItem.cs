/*
 * Caches the layout, size-fitter and canvas-group components of the CavansGroup child, plus its
 * Desc text and Icon parts. SupervisorStateItem animates the canvas group and sets Desc.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiSupervisorStateItem : MonoBehaviour
{
    public HorizontalLayoutGroup CavansGroup_HorizontalLayoutGroup;
    public ContentSizeFitter CavansGroup_ContentSizeFitter;
    public CanvasGroup CavansGroup_CanvasGroup;
    public Text Desc;
    public Image Icon_Image;
    public LayoutElement Icon_LayoutElement;

    private void Awake()
    {
        // Three components are read from one CavansGroup object. A component that is missing gives
        // null rather than throwing.
        CavansGroup_HorizontalLayoutGroup = transform.Find("CavansGroup").GetComponent<HorizontalLayoutGroup>();
        CavansGroup_ContentSizeFitter = transform.Find("CavansGroup").GetComponent<ContentSizeFitter>();
        CavansGroup_CanvasGroup = transform.Find("CavansGroup").GetComponent<CanvasGroup>();
        Desc = transform.Find("CavansGroup/Desc").GetComponent<Text>();
        Icon_Image = transform.Find("CavansGroup/Icon").GetComponent<Image>();
        Icon_LayoutElement = transform.Find("CavansGroup/Icon").GetComponent<LayoutElement>();
    }
}
