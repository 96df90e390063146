/*
 * Binds the reward tip's node, icon and count text by child path on Awake. UIRewardTipWindow
 * tweens PosNode to float the tip.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIRewardTipWindow : MonoBehaviour
{
    public RectTransform PosNode;
    public Image img;
    public MyText txtCount;

    private void Awake()
    {
        PosNode = transform.Find("PosNode").GetComponent<RectTransform>();
        img = transform.Find("PosNode/img").GetComponent<Image>();
        txtCount = transform.Find("PosNode/img/txtCount").GetComponent<MyText>();
    }
}
