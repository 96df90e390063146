/*
 * Caches the button, icon, reward count text and progress slider that UIGoldIBubbleItem drives,
 * found by child path at Awake.
 */
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

/* uiStart */
public class uiUIGoldIBubbleItem : MonoBehaviour
{
    public Button GoldIBubbleBtn;
    public Image GoldIcon;
    public MyText GoldCount;
    public Slider GoldProgress;
    private void Awake()
    {
        GoldIBubbleBtn = transform.Find("GoldIBubbleBtn").GetComponent<Button>();
        GoldIcon = transform.Find("GoldIBubbleBtn/GoldIcon").GetComponent<Image>();
        GoldCount = transform.Find("GoldIBubbleBtn/GoldCount").GetComponent<MyText>();
        // Progress is a Slider here, so UIGoldIBubbleItem sets it with SetValue rather than an
        // image fill.
        GoldProgress = transform.Find("GoldIBubbleBtn/GoldProgress").GetComponent<Slider>();
    }

    /* uiEnd */
}
