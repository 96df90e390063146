/*
 * View holder for the store tab prefab. Awake resolves the button, lock, red-dot and node
 * references by fixed child paths, the layout UIMainStoreItem reads through its ui field.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainStoreItem : MonoBehaviour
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
