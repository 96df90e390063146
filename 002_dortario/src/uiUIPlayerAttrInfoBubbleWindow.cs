/*
 * Binds the bubble, its description text and the arrow by path during Awake. The image and layout
 * component of each object are read from the same child. The arrow sits inside the bubble, so
 * moving the bubble also moves the arrow.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIPlayerAttrInfoBubbleWindow : MonoBehaviour
{

public Image imgBubble_Image;
public VerticalLayoutGroup imgBubble_VerticalLayoutGroup;
public MyText txtPropDesc_MyText;
public ContentSizeFitter txtPropDesc_ContentSizeFitter;
public Image imgArrow_Image;
public LayoutElement imgArrow_LayoutElement;

private void Awake()
{
// The window reads this rect's height and moves it, so its size must come from the layout
// components below.
imgBubble_Image = transform.Find("imgBubble").GetComponent<Image>();
imgBubble_VerticalLayoutGroup = transform.Find("imgBubble").GetComponent<VerticalLayoutGroup>();
txtPropDesc_MyText = transform.Find("imgBubble/txtPropDesc").GetComponent<MyText>();
txtPropDesc_ContentSizeFitter = transform.Find("imgBubble/txtPropDesc").GetComponent<ContentSizeFitter>();
imgArrow_Image = transform.Find("imgBubble/imgArrow").GetComponent<Image>();
imgArrow_LayoutElement = transform.Find("imgBubble/imgArrow").GetComponent<LayoutElement>();

}

}
