/*
 * Binds the milestone window's prefab. Awake resolves each field by path under this transform, so
 * a renamed node makes Find return null and the GetComponent call on it throw. The item list,
 * phase list and score marker share the #Viewport parent, which is the space where the window
 * aligns them by anchored y.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIActTerrMilestoneWindow : MonoBehaviour
{
    public Image imgBg;
    public ButtonPress btnOK;
    public ScrollRect sclvMilestoneItemList;
    public VerticalLayoutGroup tranMilestoneItemList;
    public VerticalLayoutGroup tranPhaseList;
    public Image imgCurSocre;
    public Image imgScoreIcon;
    public MyText txtCurScore;
    public MyText txtDesc1;
    public MyText txtDesc2;
    private void Awake()
    {
        imgBg = this.transform.Find("imgBg").GetComponent<Image>();
        btnOK = this.transform.Find("imgBg/btnOK").GetComponent<ButtonPress>();
        sclvMilestoneItemList = this.transform.Find("imgBg/sclvMilestoneItemList").GetComponent<ScrollRect>();
        // The window reads this content's rect height and anchored y to place imgCurSocre and
        // tranPhaseList.
        tranMilestoneItemList = this.transform.Find("imgBg/sclvMilestoneItemList/#Viewport/tranMilestoneItemList").GetComponent<VerticalLayoutGroup>();
        tranPhaseList = this.transform.Find("imgBg/sclvMilestoneItemList/#Viewport/tranPhaseList").GetComponent<VerticalLayoutGroup>();
        imgCurSocre = this.transform.Find("imgBg/sclvMilestoneItemList/#Viewport/imgCurSocre").GetComponent<Image>();
        imgScoreIcon = this.transform.Find("imgBg/sclvMilestoneItemList/#Viewport/imgCurSocre/imgScoreIcon").GetComponent<Image>();
        txtCurScore = this.transform.Find("imgBg/sclvMilestoneItemList/#Viewport/imgCurSocre/txtCurScore").GetComponent<MyText>();
        txtDesc1 = this.transform.Find("imgBg/txtDesc1").GetComponent<MyText>();
        txtDesc2 = this.transform.Find("imgBg/txtDesc2").GetComponent<MyText>();
    }
}
