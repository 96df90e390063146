/*
 * Collects the references for one day's entry in the return reward list when the object wakes. It
 * walks fixed child paths so callers can set the title, reward row, countdown and done marker
 * without searching the hierarchy themselves.
 */
using Dortario.Framework;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class uiUIReturnRewardDayItem : MonoBehaviour
{
    public Image Background;
    public MyText TitleArea;
    public VerticalLayoutGroup BodyArea;
    public Image ReceiveBackground_Image;
    public LayoutElement ReceiveBackground_LayoutElement;
    public LayoutElement RewardArea_LayoutElement;
    public HorizontalLayoutGroup RewardArea_HorizontalLayoutGroup;
    public Image AddIcon;
    public Image CountDownArea_Image;
    public LayoutElement CountDownArea_LayoutElement;
    public Image CountDownIcon;
    public MyText CountDownText;
    public MyText ReceiveTxt;
    public Image DoneArea;

    /// <summary>
    /// Overwrites any references set in the Inspector; if a prefab node is renamed, Transform.Find
    /// returns null and the chained GetComponent call throws, so these paths must match the
    /// hierarchy exactly.
    /// </summary>
    void Awake()
    {
        Background = transform.Find("Background").GetComponent<Image>();
        TitleArea = transform.Find("TitleArea").GetComponent<MyText>();
        BodyArea = transform.Find("BodyArea").GetComponent<VerticalLayoutGroup>();
        // ReceiveBackground, RewardArea and CountDownArea each carry two components, so each of
        // those nodes is found twice and one field is kept per component.
        ReceiveBackground_Image = transform.Find("BodyArea/ReceiveBackground").GetComponent<Image>();
        ReceiveBackground_LayoutElement = transform.Find("BodyArea/ReceiveBackground").GetComponent<LayoutElement>();
        RewardArea_LayoutElement = transform.Find("BodyArea/RewardArea").GetComponent<LayoutElement>();
        RewardArea_HorizontalLayoutGroup = transform.Find("BodyArea/RewardArea").GetComponent<HorizontalLayoutGroup>();
        AddIcon = transform.Find("BodyArea/RewardArea/AddIcon").GetComponent<Image>();
        CountDownArea_Image = transform.Find("BodyArea/CountDownArea").GetComponent<Image>();
        CountDownArea_LayoutElement = transform.Find("BodyArea/CountDownArea").GetComponent<LayoutElement>();
        CountDownIcon = transform.Find("BodyArea/CountDownArea/CountDownIcon").GetComponent<Image>();
        CountDownText = transform.Find("BodyArea/CountDownArea/CountDownText").GetComponent<MyText>();
        ReceiveTxt = transform.Find("BodyArea/ReceiveTxt").GetComponent<MyText>();
        DoneArea = transform.Find("DoneArea").GetComponent<Image>();

    }

}
