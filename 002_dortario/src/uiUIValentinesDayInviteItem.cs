/*
 * Holds one invite row's widgets and fills them in Awake from fixed child paths. Renaming or
 * moving a child breaks the lookup.
 */
using UnityEngine;
using UnityEngine.UI;



public class uiUIValentinesDayInviteItem : MonoBehaviour
{
    public MyText descTxt;
    public Slider slider;
    public MyText sliderTxt;
    /// <summary>
    /// Reward icon elements are parented under this horizontal layout group's transform.
    /// </summary>
    public HorizontalLayoutGroup content;
    public ButtonPress btnGet;
    public ButtonPress btnJump;
    public Image getNode;

    private void Awake()
    {
        descTxt = transform.Find("descTxt").GetComponent<MyText>();
        slider = transform.Find("slider").GetComponent<Slider>();
        sliderTxt = transform.Find("slider/sliderTxt").GetComponent<MyText>();
        content = transform.Find("content").GetComponent<HorizontalLayoutGroup>();
        btnGet = transform.Find("btnGet").GetComponent<ButtonPress>();
        btnJump = transform.Find("btnJump").GetComponent<ButtonPress>();
        getNode = transform.Find("getNode").GetComponent<Image>();
    }
}
