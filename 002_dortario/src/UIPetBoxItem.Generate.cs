/*
 * Finds the chest card's name text, icon, info button and draw button by child path when the
 * object wakes, plus the cost icon and count nested under the draw button.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIPetBoxItem : MonoBehaviour
{
    public MyText Name;
    public Button BoxInfoBtn;
    public Image Icon;
    public Button LotteryBtn;
    public Image CostPropIcon;
    public MyText CostPropCount;

    private void Awake()
    {
        Name = transform.Find("Name").GetComponent<MyText>();
        BoxInfoBtn = transform.Find("BoxInfoBtn").GetComponent<Button>();
        Icon = transform.Find("Icon").GetComponent<Image>();
        LotteryBtn = transform.Find("LotteryBtn").GetComponent<Button>();
        CostPropIcon = transform.Find("LotteryBtn/CostPropIcon").GetComponent<Image>();
        CostPropCount = transform.Find("LotteryBtn/CostPropCount").GetComponent<MyText>();
    }
}
