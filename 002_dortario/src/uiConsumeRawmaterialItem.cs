/*
 * Caches the pop-up's child components in Awake by path under this transform; three fields are
 * different components on the same CavansGroup child. Transform.Find returns null for a missing
 * path, so renaming a child makes the matching GetComponent call throw.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiConsumeRawmaterialItem: MonoBehaviour
{
    public HorizontalLayoutGroup CavansGroup_HorizontalLayoutGroup;
    public ContentSizeFitter CavansGroup_ContentSizeFitter;
    public CanvasGroup CavansGroup_CanvasGroup;
    public Image RawmaterialIcon;
    public Text Num;
    void Awake()
    {
        CavansGroup_HorizontalLayoutGroup = transform.Find("CavansGroup").GetComponent<HorizontalLayoutGroup>();
        CavansGroup_ContentSizeFitter = transform.Find("CavansGroup").GetComponent<ContentSizeFitter>();
        CavansGroup_CanvasGroup = transform.Find("CavansGroup").GetComponent<CanvasGroup>();
        RawmaterialIcon = transform.Find("CavansGroup/RawmaterialIcon").GetComponent<Image>();
        Num = transform.Find("CavansGroup/Num").GetComponent<Text>();
    }
}
