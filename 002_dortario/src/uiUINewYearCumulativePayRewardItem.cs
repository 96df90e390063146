// Generated UI MonoBehaviour Component
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On Awake, resolves each child of the reward tier prefab by hierarchy path and exposes it to
/// UINewYearCumulativePayRewardItem.
/// </summary>
public class uiUINewYearCumulativePayRewardItem : MonoBehaviour
{
    public MyText descTxt;
    public HorizontalLayoutGroup content;
    public MyText txtProgress;
    public ButtonPress btnGet;
    public ButtonPress btnJump;
    public Image getNode;

    private void Awake()
    {
        // These paths must match the prefab hierarchy. descTxt sits under #LeftTop, and the other
        // nodes are direct children.
        descTxt = transform.Find("#LeftTop/descTxt").GetComponent<MyText>();
        content = transform.Find("content").GetComponent<HorizontalLayoutGroup>();
        txtProgress = transform.Find("txtProgress").GetComponent<MyText>();
        btnGet = transform.Find("btnGet").GetComponent<ButtonPress>();
        btnJump = transform.Find("btnJump").GetComponent<ButtonPress>();
        getNode = transform.Find("getNode").GetComponent<Image>();
    }
}
