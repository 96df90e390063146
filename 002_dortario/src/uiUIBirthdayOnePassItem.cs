/*
 * Looks up a pass row's children in Awake for UIBirthdayOnePassItem, which awakes elements on the
 * three prop and progress nodes.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBirthdayOnePassItem : MonoBehaviour
{
    public RectTransform FreePassItemProp;
    public RectTransform PremiumPassItemProp;
    public LayoutElement PassItemProgress;
    public Image Mask_Image;
    public LayoutElement Mask_LayoutElement;
    private void Awake()
    {
        FreePassItemProp = transform.Find("FreePassItemProp#").GetComponent<RectTransform>();
        PremiumPassItemProp = transform.Find("PremiumPassItemProp#").GetComponent<RectTransform>();
        PassItemProgress = transform.Find("PassItemProgress#").GetComponent<LayoutElement>();
        // Both mask fields come from the same "Mask" node.
        Mask_Image = transform.Find("Mask").GetComponent<Image>();
        Mask_LayoutElement = transform.Find("Mask").GetComponent<LayoutElement>();
        
    }
}
