/*
 * Resolves the page's child views by fixed paths in Awake, and UISprintActStorePage0 uses them
 * through its ui binding; each path must exist in the prefab. The banner node holds the countdown
 * and circle widgets. ScrollRect0 with Content0 hosts the recycled task list driven by the page's
 * circular scroll view.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISprintActStorePage0 : MonoBehaviour
{
  public RectTransform bannerNode1;
  public Image banner1Img;
  public MyText countDownText;
  public MyText currentLoopNum;
  public GridLayoutGroup CircleRewardGrid;
  public MyText loopStatetext;
  public ButtonPress getLoopRewardBtn;
  public ScrollRect ScrollRect0;
  public RectTransform Content0;

  private void Awake()
  {
    bannerNode1 = transform.Find("bannerNode1").GetComponent<RectTransform>();
    banner1Img = transform.Find("bannerNode1/banner1Img").GetComponent<Image>();
    countDownText = transform.Find("bannerNode1/#CountDownNode/countDownText").GetComponent<MyText>();
    currentLoopNum = transform.Find("bannerNode1/#CountDownNode/currentLoopNum").GetComponent<MyText>();
    CircleRewardGrid = transform.Find("bannerNode1/#CircleNode/CircleRewardGrid").GetComponent<GridLayoutGroup>();
    loopStatetext = transform.Find("bannerNode1/#CircleNode/loopStatetext").GetComponent<MyText>();
    getLoopRewardBtn = transform.Find("bannerNode1/#CircleNode/getLoopRewardBtn").GetComponent<ButtonPress>();
    ScrollRect0 = transform.Find("ScrollRect0").GetComponent<ScrollRect>();
    Content0 = transform.Find("ScrollRect0/#Mask/Content0").GetComponent<RectTransform>();
  }
}
