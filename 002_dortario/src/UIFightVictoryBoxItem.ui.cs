/*
 * Holds the view references of a box item and fills them in Awake by looking up fixed child paths
 * with transform.Find and GetComponent. A missing path leaves a null reference that fails when the
 * item uses it. imgBg_Image and imgBg_VerticalLayoutGroup come from the same node, as does each
 * button with its LayoutElement. WatchAdArea and UseTicketArea sit inside the ad button.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIFightVictoryBoxItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image imgBoxIcon;
    public UnityEngine.UI.Image imgBg_Image;
    public UnityEngine.UI.VerticalLayoutGroup imgBg_VerticalLayoutGroup;
    public UnityEngine.UI.VerticalLayoutGroup tranProbabilityList;
    public UnityEngine.UI.VerticalLayoutGroup tranOhterRewardList;
    public ButtonPress btnGet_ButtonPress;
    public UnityEngine.UI.LayoutElement btnGet_LayoutElement;
    public VideoButton btnAdGet_VideoButton;
    public UnityEngine.UI.LayoutElement btnAdGet_LayoutElement;
    public UnityEngine.RectTransform WatchAdArea;
    public UnityEngine.RectTransform UseTicketArea;
    private void Awake()
    {
				// Find matches names literally, so the leading # is part of the child's name.
				imgBoxIcon = transform.Find("#boxShadow/imgBoxIcon").GetComponent<UnityEngine.UI.Image>();
				imgBg_Image = transform.Find("imgBg").GetComponent<UnityEngine.UI.Image>();
				imgBg_VerticalLayoutGroup = transform.Find("imgBg").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
				tranProbabilityList = transform.Find("imgBg/tranProbabilityList").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
				tranOhterRewardList = transform.Find("imgBg/tranOhterRewardList").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
				btnGet_ButtonPress = transform.Find("btnGet").GetComponent<ButtonPress>();
				btnGet_LayoutElement = transform.Find("btnGet").GetComponent<UnityEngine.UI.LayoutElement>();
				btnAdGet_VideoButton = transform.Find("btnAdGet").GetComponent<VideoButton>();
				btnAdGet_LayoutElement = transform.Find("btnAdGet").GetComponent<UnityEngine.UI.LayoutElement>();
				WatchAdArea = transform.Find("btnAdGet/#btn/WatchAdArea").GetComponent<UnityEngine.RectTransform>();
				UseTicketArea = transform.Find("btnAdGet/#btn/UseTicketArea").GetComponent<UnityEngine.RectTransform>();

    }
}
