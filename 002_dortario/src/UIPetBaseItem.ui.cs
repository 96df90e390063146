/*
 * Looks up each child of the pet tile by its path under this transform in Awake and exposes it to
 * UIPetBaseItem. Star is the first star image inside the UIStarsItem row.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIPetBaseItem : MonoBehaviour
{
    public Image QualityBg;
    public Image Icon;
    public HorizontalLayoutGroup UIStarsItem;
    public Image Star;
    public MyText Level;
    public ButtonPress Btn;

    void Awake()
    {
        QualityBg = this.transform.Find("QualityBg").GetComponent<Image>();
        Icon = this.transform.Find("Icon").GetComponent<Image>();
        UIStarsItem = this.transform.Find("UIStarsItem").GetComponent<HorizontalLayoutGroup>();
        Star = this.transform.Find("UIStarsItem/Star").GetComponent<Image>();
        Level = this.transform.Find("Level").GetComponent<MyText>();
        Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
    }
}
