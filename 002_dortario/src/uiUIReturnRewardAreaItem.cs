/*
 * Caches a reward entry's background, icon and amount text from named children in Awake; the
 * Backgroud node is looked up twice so both its Image and LayoutElement are kept.
 */
using Dortario.Framework;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class uiUIReturnRewardAreaItem : MonoBehaviour
{
    public Image Backgroud_Image;
    public LayoutElement Backgroud_LayoutElement;
    public Image RewardIcon;
    public MyText RewardNumber;

    void Awake()
    {
        Backgroud_Image = transform.Find("Backgroud").GetComponent<Image>();
        Backgroud_LayoutElement = transform.Find("Backgroud").GetComponent<LayoutElement>();
        RewardIcon = transform.Find("RewardIcon").GetComponent<Image>();
        RewardNumber = transform.Find("RewardNumber").GetComponent<MyText>();

    }

}
