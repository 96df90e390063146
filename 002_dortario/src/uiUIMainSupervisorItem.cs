/*
 * Caches the supervisor tab button's child components by their hierarchy paths when the object
 * awakes. Every path is relative to this transform.
 */
using UnityEngine;

public class uiUIMainSupervisorItem : MonoBehaviour
{
    public UnityEngine.UI.Button Btn;
    public UnityEngine.RectTransform CloseNode;
    public UnityEngine.UI.Image imgMain;
    public UnityEngine.RectTransform LockNode;
    public MyText txtUnlock;
    public UnityEngine.UI.Image imgRedDot;
    public UnityEngine.RectTransform OpenNode;

    private void Awake()
    {
        // If a child is renamed or moved, Find returns null and the GetComponent call throws.
        Btn = transform.Find("Btn").GetComponent<UnityEngine.UI.Button>();
        CloseNode = transform.Find("Btn/CloseNode").GetComponent<UnityEngine.RectTransform>();
        imgMain = transform.Find("Btn/CloseNode/imgMain").GetComponent<UnityEngine.UI.Image>();
        // LockNode sits under imgMain, so it appears only while the main image is active.
        LockNode = transform.Find("Btn/CloseNode/imgMain/LockNode").GetComponent<UnityEngine.RectTransform>();
        txtUnlock = transform.Find("Btn/CloseNode/imgMain/LockNode/txtUnlock").GetComponent<MyText>();
        imgRedDot = transform.Find("Btn/CloseNode/imgRedDot").GetComponent<UnityEngine.UI.Image>();
        OpenNode = transform.Find("Btn/OpenNode").GetComponent<UnityEngine.RectTransform>();
    }
}
