/*
 * View holder for the gear-bag tab prefab. Awake finds each child by a fixed path under Btn and
 * caches its component. Transform.Find returns null for a missing path, so renaming or moving a
 * child in the prefab makes the chained GetComponent call throw. The finger object is cached
 * twice, once as Image and once as Canvas, and both fields refer to the same child.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainGearBagItem : MonoBehaviour
{
    public Button Btn;
    public RectTransform CloseNode;
    public Image imgMain;
    public RectTransform LockNode;
    public MyText txtUnlock;
    public Image imgNew;
    public Image imgRedDot;
    public Image imgFinger_Image;
    public Canvas imgFinger_Canvas;
    public Image imgArrow;
    public RectTransform OpenNode;
    private void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<Button>();
        CloseNode = transform.Find("Btn/CloseNode").GetComponent<RectTransform>();
        imgMain = transform.Find("Btn/CloseNode/imgMain").GetComponent<Image>();
        LockNode = transform.Find("Btn/CloseNode/imgMain/LockNode").GetComponent<RectTransform>();
        txtUnlock = transform.Find("Btn/CloseNode/imgMain/LockNode/txtUnlock").GetComponent<MyText>();
        imgNew = transform.Find("Btn/CloseNode/imgNew").GetComponent<Image>();
        imgRedDot = transform.Find("Btn/CloseNode/imgRedDot").GetComponent<Image>();
        imgFinger_Image = transform.Find("Btn/CloseNode/imgFinger").GetComponent<Image>();
        imgFinger_Canvas = transform.Find("Btn/CloseNode/imgFinger").GetComponent<Canvas>();
        imgArrow = transform.Find("Btn/CloseNode/imgArrow").GetComponent<Image>();
        OpenNode = transform.Find("Btn/OpenNode").GetComponent<RectTransform>();
    }
}
