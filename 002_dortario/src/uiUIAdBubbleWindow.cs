/*
 * Caches the bubble group, the two fixed placement nodes, the Explore layout group and both bubble
 * objects that UIAdBubbleWindow positions.
 */
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

/* uiStart */
public class uiUIAdBubbleWindow : MonoBehaviour
{
    public RectTransform BubbleItemGroup;
    public RectTransform BubbleNormalNode;
    public RectTransform GoldBubbleNormalNode;
    /// <summary>
    /// The Explore node is held as its HorizontalLayoutGroup; the window uses its transform as the
    /// parent when on the Explore tab.
    /// </summary>
    public HorizontalLayoutGroup ExploreNode;
    public GameObject uiUIAdBubbleItem;
    public GameObject uiUIGoldIBubbleItem;
    private void Awake()
    {
        BubbleItemGroup = transform.Find("BubbleItemGroup").GetComponent<RectTransform>();
        BubbleNormalNode = transform.Find("BubbleItemGroup/BubbleNormalNode").GetComponent<RectTransform>();
        GoldBubbleNormalNode = transform.Find("BubbleItemGroup/GoldBubbleNormalNode").GetComponent<RectTransform>();
        ExploreNode = transform.Find("BubbleItemGroup/ExploreNode").GetComponent<HorizontalLayoutGroup>();
        // Both bubbles are found under their initial normal nodes. The stored references stay
        // valid after UIAdBubbleWindow reparents them.
        uiUIAdBubbleItem = transform.Find("BubbleItemGroup/BubbleNormalNode/ui#UIAdBubbleItem").gameObject;
        uiUIGoldIBubbleItem = transform.Find("BubbleItemGroup/GoldBubbleNormalNode/ui#UIGoldIBubbleItem").gameObject;
    }

    /* uiEnd */
}
