/*
 * Caches the bubble's button, its icon and the bubble background image by child path;
 * ActSlotMachineBubble tints both images and sets the icon sprite.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiActSlotMachineBubble:MonoBehaviour
{
    public ButtonPress BtnBubble;
    public Image icon;
    public Image bubbleNode;
    private void Awake()
    {
        BtnBubble = transform.Find("BtnBubble").GetComponent<ButtonPress>();
        icon = transform.Find("BtnBubble/icon").GetComponent<Image>();
        bubbleNode = transform.Find("bubbleNode").GetComponent<Image>();
    }
}
