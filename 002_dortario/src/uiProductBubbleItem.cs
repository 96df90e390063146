/*
 * Looks up the bubble's images and count text by child path on Awake; ProductIcon, Num and
 * OrderTag sit under Order, so hiding Order hides them too.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiProductBubbleItem : MonoBehaviour
{  
    public Image Order;
    public Image ProductIcon;
    public Text Num;
    public Image OrderTag;
    public Image Anger;
    
    private void Awake()
    {
        Order = transform.Find("Order").GetComponent<Image>();
        ProductIcon = transform.Find("Order/ProductIcon").GetComponent<Image>();
        Num = transform.Find("Order/Num").GetComponent<Text>();
        OrderTag = transform.Find("Order/OrderTag").GetComponent<Image>();
        Anger = transform.Find("Anger").GetComponent<Image>();
    }
}   
