/*
 * Awake finds the tile's count text, its size fitter, and the icon nested under the count node.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUINeedPropItem : MonoBehaviour
{
    public MyText count_MyText;
    public ContentSizeFitter count_ContentSizeFitter;
    public Image icon;

    private void Awake()
    {
        count_MyText = transform.Find("count").GetComponent<MyText>();
        count_ContentSizeFitter = transform.Find("count").GetComponent<ContentSizeFitter>();
        icon = transform.Find("count/icon").GetComponent<Image>();
    }
}
