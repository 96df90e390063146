/*
 * Holds the upgrade-shortfall window's widgets, found in Awake by fixed paths under the #Bg node.
 * Each path must match the prefab hierarchy. If a name or parent changes, Find returns null and
 * the GetComponent call on it throws, so renames in the prefab need the same change here. The
 * window class reads these fields after its own awake, so they must already be filled by then.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIManagerUpgradeLackWindow : MonoBehaviour
{
    public ButtonPress closeBtn;
    public MyText TitleText;
    public Image ManagerBg;
    public Image ManagerIcon;
    public MyText LvFrom;
    public MyText LvTo;
    /// <summary>
    /// PieceCost and PropCost are whole cost rows; the window hides each one when that cost is
    /// fully covered.
    /// </summary>
    public RectTransform PieceCost;
    public Image managerPieceIcon;
    public MyText PieceNum;
    public RectTransform PropCost;
    public Image upgradePropIcon;
    public MyText PropNum;
    public ButtonPress BtnNo;
    public ButtonPress BtnBuy;
    /// <summary>
    /// Price text and its size fitter sit on the same node, which is why the window rebuilds the
    /// parent layout after setting the price.
    /// </summary>
    public MyText Price_MyText;
    public ContentSizeFitter Price_ContentSizeFitter;

    private void Awake()
    {
        closeBtn = transform.Find("#Bg/closeBtn").GetComponent<ButtonPress>();
        TitleText = transform.Find("#Bg/#TitleNode/TitleText").GetComponent<MyText>();
        ManagerBg = transform.Find("#Bg/#MidNode/ManagerBg").GetComponent<Image>();
        ManagerIcon = transform.Find("#Bg/#MidNode/ManagerBg/#Rectmask/ManagerIcon").GetComponent<Image>();
        LvFrom = transform.Find("#Bg/#MidNode/#LvChange/LvFrom").GetComponent<MyText>();
        LvTo = transform.Find("#Bg/#MidNode/#LvChange/LvTo").GetComponent<MyText>();
        PieceCost = transform.Find("#Bg/#MidNode/#CostNode/PieceCost").GetComponent<RectTransform>();
        managerPieceIcon = transform.Find("#Bg/#MidNode/#CostNode/PieceCost/managerPieceIcon").GetComponent<Image>();
        PieceNum = transform.Find("#Bg/#MidNode/#CostNode/PieceCost/PieceNum").GetComponent<MyText>();
        PropCost = transform.Find("#Bg/#MidNode/#CostNode/PropCost").GetComponent<RectTransform>();
        upgradePropIcon = transform.Find("#Bg/#MidNode/#CostNode/PropCost/upgradePropIcon").GetComponent<Image>();
        PropNum = transform.Find("#Bg/#MidNode/#CostNode/PropCost/PropNum").GetComponent<MyText>();
        BtnNo = transform.Find("#Bg/#BtnNode/BtnNo").GetComponent<ButtonPress>();
        BtnBuy = transform.Find("#Bg/#BtnNode/BtnBuy").GetComponent<ButtonPress>();
        Price_MyText = transform.Find("#Bg/#BtnNode/BtnBuy/#/Price").GetComponent<MyText>();
        Price_ContentSizeFitter = transform.Find("#Bg/#BtnNode/BtnBuy/#/Price").GetComponent<ContentSizeFitter>();
    }
}
