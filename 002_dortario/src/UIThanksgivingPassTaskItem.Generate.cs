/*
 * Caches the parts of one pass task row: description, progress slider and text, reward container,
 * claim and jump buttons, and the claimed marker.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIThanksgivingPassTaskItem:MonoBehaviour
{
    public MyText descTxt;
    public Slider slider;
    public MyText sliderTxt;
    public RectTransform content;
    public ButtonPress btnGet;
    public ButtonPress btnJump;
    public Image getNode;

    /// <summary>
    /// Components are resolved once, by child name, when the row object wakes.
    /// </summary>
    void Awake()
    {
        descTxt = transform.Find("descTxt").GetComponent<MyText>();
        slider = transform.Find("slider").GetComponent<Slider>();
        sliderTxt = transform.Find("slider/sliderTxt").GetComponent<MyText>();
        content = transform.Find("content").GetComponent<RectTransform>();
        btnGet = transform.Find("btnGet").GetComponent<ButtonPress>();
        btnJump = transform.Find("btnJump").GetComponent<ButtonPress>();
        getNode = transform.Find("getNode").GetComponent<Image>();
    }
}
