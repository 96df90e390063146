/*
 * View holder for the tab prefab used by UIMainNoneOpenSystem. Awake resolves each field by a
 * fixed path under Btn, the same layout as the gear-bag holder minus its new, finger and arrow
 * nodes.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainNoneOpenSystem : MonoBehaviour
{
    public Button Btn;
    public RectTransform CloseNode;
    public Image imgMain;
    public RectTransform LockNode;
    public MyText txtUnlock;
    public Image imgRedDot;
    public RectTransform OpenNode;
    private void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<Button>();
        CloseNode = transform.Find("Btn/CloseNode").GetComponent<RectTransform>();
        imgMain = transform.Find("Btn/CloseNode/imgMain").GetComponent<Image>();
        LockNode = transform.Find("Btn/CloseNode/imgMain/LockNode").GetComponent<RectTransform>();
        txtUnlock = transform.Find("Btn/CloseNode/imgMain/LockNode/txtUnlock").GetComponent<MyText>();
        imgRedDot = transform.Find("Btn/CloseNode/imgRedDot").GetComponent<Image>();
        OpenNode = transform.Find("Btn/OpenNode").GetComponent<RectTransform>();
    }
}
