/*
 * Caches the three child slots and the mask of a pass row in Awake. UIMothersDayPassItem awakes
 * its child elements on the first three slots and toggles Mask_Image over unreached levels.
 */
using Dortario;
using UnityEngine;
using UnityEngine.UI;

public class uiUIMothersDayPassItem : MonoBehaviour
{
    public RectTransform FreePassItemProp;
    public RectTransform PremiumPassItemProp;
    public LayoutElement PassItemProgress;
    public Image Mask_Image;
    public LayoutElement Mask_LayoutElement;
    private void Awake()
    {
        FreePassItemProp = this.transform.Find("FreePassItemProp#").GetComponent<RectTransform>();
        PremiumPassItemProp = this.transform.Find("PremiumPassItemProp#").GetComponent<RectTransform>();
        PassItemProgress = this.transform.Find("PassItemProgress#").GetComponent<LayoutElement>();
        Mask_Image = this.transform.Find("Mask").GetComponent<Image>();
        Mask_LayoutElement = this.transform.Find("Mask").GetComponent<LayoutElement>();
    }
}
