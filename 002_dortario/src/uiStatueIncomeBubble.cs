/*
 * Caches the income bubble parts by child path in Awake, for StatueIncomeBubble to show, fill and
 * wire up.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiStatueIncomeBubble : MonoBehaviour
{
    public RectTransform tranBubble;
    public ButtonPress btnBubble;
    public Image imgProgress;
    public Image icon;
    public MyText txtCount;
    public Image imgIncomeMax;
    public Image imgLockBg;

    private void Awake()
    {
        tranBubble = transform.Find("tranBubble").GetComponent<RectTransform>();
        btnBubble = transform.Find("tranBubble/btnBubble").GetComponent<ButtonPress>();
        imgProgress = transform.Find("tranBubble/btnBubble/imgProgress").GetComponent<Image>();
        icon = transform.Find("tranBubble/btnBubble/icon").GetComponent<Image>();
        txtCount = transform.Find("tranBubble/btnBubble/txtCount").GetComponent<MyText>();
        imgIncomeMax = transform.Find("tranBubble/imgIncomeMax").GetComponent<Image>();
        // imgLockBg sits outside tranBubble, so hiding the bubble does not hide the lock
        // background, and the two can be toggled independently.
        imgLockBg = transform.Find("imgLockBg").GetComponent<Image>();
    }
}
