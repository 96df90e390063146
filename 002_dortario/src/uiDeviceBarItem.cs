/*
 * Caches the device bar's parts in Awake, all found under tranContent, whose scale
 * DeviceBarItem.SetScale changes. The Harvest child carries the layout group and the button, and
 * Harvest_Value carries the text and the size fitter. Progress and Icon are reached through
 * children named #. A missing child makes the matching GetComponent call throw.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiDeviceBarItem: MonoBehaviour
{
    public RectTransform tranContent;
    public HorizontalLayoutGroup Harvest_HorizontalLayoutGroup;
    public Button Harvest_Button;
    public MyText Harvest_Value_MyText;
    public ContentSizeFitter Harvest_Value_ContentSizeFitter;
    public Image Progress;
    public Image Icon;
    void Awake()
    {
        tranContent = transform.Find("tranContent").GetComponent<RectTransform>();
        Harvest_HorizontalLayoutGroup = transform.Find("tranContent/Harvest").GetComponent<HorizontalLayoutGroup>();
        Harvest_Button = transform.Find("tranContent/Harvest").GetComponent<Button>();
        Harvest_Value_MyText = transform.Find("tranContent/Harvest/Harvest_Value").GetComponent<MyText>();
        Harvest_Value_ContentSizeFitter = transform.Find("tranContent/Harvest/Harvest_Value").GetComponent<ContentSizeFitter>();
        Progress = transform.Find("tranContent/#/Progress").GetComponent<Image>();
        Icon = transform.Find("tranContent/#/#/Icon").GetComponent<Image>();
    }
}
