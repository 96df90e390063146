/*
 * Resolves the speech bubble's nodes on Awake. The emoji image and its layout element share one
 * node, and both the emoji and the text sit under Say, whose layout group sizes the bubble.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiSayItem : MonoBehaviour
{  
    public HorizontalLayoutGroup Say;
    public Image Emoji_Image;
    public LayoutElement Emoji_LayoutElement;
    public Text Content;

    private void Awake()
    {
        Say = transform.Find("Say").GetComponent<HorizontalLayoutGroup>();
        Emoji_Image = transform.Find("Say/#/Emoji").GetComponent<Image>();
        Emoji_LayoutElement = transform.Find("Say/#/Emoji").GetComponent<LayoutElement>();
        Content = transform.Find("Say/#/Content").GetComponent<Text>();
    }
}   
