/*
 * View holder bound into UIAFKIncomeWindow. Awake looks up each widget by a path under this
 * object's transform and caches its component. levelTxt and costDiamondTxt are each resolved twice
 * to cache two components from the same node. Every path must match the prefab hierarchy, because
 * Transform.Find returns null for a missing path and the GetComponent call on it then throws. The
 * mid node holds the level, income and reward grid; the top node holds the close button and
 * capacity bar; the bottom node holds both claim buttons; the coach node sits outside #node.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;
using Dortario.PB;

public class uiUIAFKIncomeWindow : MonoBehaviour
{
    public MyText levelTxt_MyText;
    public ContentSizeFitter levelTxt_ContentSizeFitter;
    public MyText incomeTxt;
    public ScrollRect scrollView;
    public GridLayoutGroup content;
    public ButtonPress btnClose;
    public Slider capacityBar;
    public Image barFill;
    public MyText capacityTxt;
    public RectTransform bottomNode;
    public ButtonPress btnGet;
    public ButtonPress btnDiamondGet;
    public MyText diamondCountTxt;
    public MyText costDiamondTxt_MyText;
    public ContentSizeFitter costDiamondTxt_ContentSizeFitter;
    public MyText costDiamondInfoTxt;
    public RectTransform coachNode;
    public Image coachIcon;
    public ButtonPress btnBuy;
    private void Awake()
    {
        this.levelTxt_MyText = this.transform.Find("#/#node/#midNode/levelTxt").GetComponent<MyText>();
        this.levelTxt_ContentSizeFitter = this.transform.Find("#/#node/#midNode/levelTxt").GetComponent<ContentSizeFitter>();
        this.incomeTxt = this.transform.Find("#/#node/#midNode/#/incomeTxt").GetComponent<MyText>();
        this.scrollView = this.transform.Find("#/#node/#midNode/#swNode/scrollView").GetComponent<ScrollRect>();
        // The grid parent that UIAFKIncomeWindow searches for its entry template and uses as the
        // parent for clones.
        this.content = this.transform.Find("#/#node/#midNode/#swNode/scrollView/#/content").GetComponent<GridLayoutGroup>();
        this.btnClose = this.transform.Find("#/#node/#topNode/btnClose").GetComponent<ButtonPress>();
        this.capacityBar = this.transform.Find("#/#node/#topNode/capacityBar").GetComponent<Slider>();
        this.barFill = this.transform.Find("#/#node/#topNode/capacityBar/barFill").GetComponent<Image>();
        this.capacityTxt = this.transform.Find("#/#node/#topNode/capacityBar/capacityTxt").GetComponent<MyText>();
        this.bottomNode = this.transform.Find("#/#node/bottomNode").GetComponent<RectTransform>();
        this.btnGet = this.transform.Find("#/#node/bottomNode/btnGet").GetComponent<ButtonPress>();
        this.btnDiamondGet = this.transform.Find("#/#node/bottomNode/btnDiamondGet").GetComponent<ButtonPress>();
        this.diamondCountTxt = this.transform.Find("#/#node/bottomNode/btnDiamondGet/diamondCountTxt").GetComponent<MyText>();
        this.costDiamondTxt_MyText = this.transform.Find("#/#node/bottomNode/btnDiamondGet/costDiamondTxt").GetComponent<MyText>();
        this.costDiamondTxt_ContentSizeFitter = this.transform.Find("#/#node/bottomNode/btnDiamondGet/costDiamondTxt").GetComponent<ContentSizeFitter>();
        this.costDiamondInfoTxt = this.transform.Find("#/#node/bottomNode/costDiamondInfoTxt").GetComponent<MyText>();
        this.coachNode = this.transform.Find("#/coachNode").GetComponent<RectTransform>();
        this.coachIcon = this.transform.Find("#/coachNode/#bg/coachIcon").GetComponent<Image>();
        this.btnBuy = this.transform.Find("#/coachNode/#bg/btnBuy").GetComponent<ButtonPress>();
    }
}
