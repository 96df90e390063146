/*
 * Binds the pass window's background, texts, close button, pane container, tab group and pass
 * scroll view by fixed child paths.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBattlePassWindow : MonoBehaviour
{
   public Image bg;
   public MyText title;
   public MyText belongText;
   public ButtonPress btnClose;
   public Image circleBg;
   public Transform Content;
   public HorizontalLayoutGroup TabGroup_ContentSizeFitter;
   public ScrollRect ScrollRect_Pass;
   public GameObject prefab_tabEnum;


    private void Awake()
    {

       bg = transform.Find("#Bg").GetComponent<Image>();
       title = transform.Find("#Bg/title").GetComponent<MyText>();
       belongText = transform.Find("#MoneyNode/belongText").GetComponent<MyText>();
       btnClose = transform.Find("#MoneyNode/btnClose").GetComponent<ButtonPress>();
       circleBg = transform.Find("circleBg").GetComponent<Image>();
       Content = transform.Find("Content").GetComponent<Transform>();
       // UIBattlePassWindow makes one tab per child of this group, in child order.
       TabGroup_ContentSizeFitter = transform.Find("Content/TabGroup_ContentSizeFitter").GetComponent<HorizontalLayoutGroup>();
       ScrollRect_Pass = transform.Find("Content/Page_RectMask2D/ScrollRect_Pass").GetComponent<ScrollRect>();
       // The tab template sits inside the tab group found above, as one of its children.
       prefab_tabEnum = transform.Find("Content/TabGroup_ContentSizeFitter/prefab_tabEnum").gameObject;
    }
}
