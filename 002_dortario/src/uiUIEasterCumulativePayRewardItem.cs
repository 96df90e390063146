/*
 * Caches the components of one reward-tier row by finding child objects at fixed paths under the
 * row's transform when Unity wakes the component. If a child is renamed or moved, Find returns
 * null and the chained GetComponent call throws.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterCumulativePayRewardItem : MonoBehaviour
{
    public MyText descTxt;
    public HorizontalLayoutGroup Content;
    public MyText TextProgress;
    public ButtonPress BtnGet;
    public ButtonPress BtnJump;
    public Image GetNode;

    private void Awake()
    {
        descTxt = transform.Find("#LeftTop/descTxt").GetComponent<MyText>();
        Content = transform.Find("Content").GetComponent<HorizontalLayoutGroup>();
        TextProgress = transform.Find("TextProgress").GetComponent<MyText>();
        BtnGet = transform.Find("BtnGet").GetComponent<ButtonPress>();
        BtnJump = transform.Find("BtnJump").GetComponent<ButtonPress>();
        GetNode = transform.Find("GetNode").GetComponent<Image>();
    }
}
