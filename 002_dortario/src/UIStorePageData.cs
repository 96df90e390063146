/*
 * Links one store page's content object to its normal and selected tab labels. The window can then
 * show the page and its label together, and destroy both labels at once.
 */
using UnityEngine;

public class UIStorePageData
{
    public GameObject PageItem;
    public UIStoreLabelItem LabelItem;
    public UIStoreLabelSelectItem LabelSelectedItem;

    public UIStorePageData(GameObject pageItem, UIStoreLabelItem labelItem, UIStoreLabelSelectItem labelSelectedItem)
    {
        PageItem = pageItem;
        LabelItem = labelItem;
        LabelSelectedItem = labelSelectedItem;
    }

    public void Show(bool isAcitve)
    {
        PageItem.SetActive(isAcitve);
        LabelItem.SetActivatedState(isAcitve);
    }

    public void Destroy()
    {
        LabelItem.Destroy();
        LabelSelectedItem.Destroy();
    }
}
