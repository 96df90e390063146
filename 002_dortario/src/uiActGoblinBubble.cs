/*
 * Caches the bubble button and its icon and number text by child path in Awake, for
 * ActGoblinBubble to fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiActGoblinBubble : MonoBehaviour
{
    public ButtonPress BtnBubble;
    public Image icon;
    public MyText num;

    private void Awake()
    {
        BtnBubble = transform.Find("BtnBubble").GetComponent<ButtonPress>();
        icon = transform.Find("BtnBubble/icon").GetComponent<Image>();
        num = transform.Find("BtnBubble/num").GetComponent<MyText>();
    }
}
