/*
 * Finds the chest page's scroll view, content and free-chest controls by path in Awake. All the
 * free-chest controls sit under #FreeChest/Btn, and #FreeChest is a direct child of Content, which
 * UIStoreChestPageItem.JumpToSubPage measures.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIStoreChestPageItem:MonoBehaviour
{
    public ScrollRect ScrollView;
    public VerticalLayoutGroup Content;
    public Button Btn;
    public MyText FreeBoxCountDown;
    public ButtonPress FreeChestTipBtn;
    public VideoButton WatchAdBtn;
    public Image NotCanReceive;
    public ButtonPress FreeBtn;
    public Image RedDot;

    private void Awake() {
    this.ScrollView = this.transform.Find("ScrollView").GetComponent<ScrollRect>();
    this.Content = this.transform.Find("ScrollView/#Viewport/Content").GetComponent<VerticalLayoutGroup>();
    this.Btn = this.transform.Find("ScrollView/#Viewport/Content/#FreeChest/Btn").GetComponent<Button>();
    this.FreeBoxCountDown = this.transform.Find("ScrollView/#Viewport/Content/#FreeChest/Btn/FreeBoxCountDown").GetComponent<MyText>();
    this.FreeChestTipBtn = this.transform.Find("ScrollView/#Viewport/Content/#FreeChest/Btn/FreeChestTipBtn").GetComponent<ButtonPress>();
    this.WatchAdBtn = this.transform.Find("ScrollView/#Viewport/Content/#FreeChest/Btn/WatchAdBtn#").GetComponent<VideoButton>();
    this.NotCanReceive = this.transform.Find("ScrollView/#Viewport/Content/#FreeChest/Btn/NotCanReceive").GetComponent<Image>();
    this.FreeBtn = this.transform.Find("ScrollView/#Viewport/Content/#FreeChest/Btn/FreeBtn").GetComponent<ButtonPress>();
    this.RedDot = this.transform.Find("ScrollView/#Viewport/Content/#FreeChest/Btn/RedDot").GetComponent<Image>();
  }
}
