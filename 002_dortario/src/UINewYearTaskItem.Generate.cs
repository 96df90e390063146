/*
 * Caches the task row widgets by fixed child paths in Awake: the description, the progress slider
 * and text, the reward strip container, the claim and jump buttons, and the claimed marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUINewYearTaskItem : MonoBehaviour
{
    public MyText descTxt;
    public Slider slider;
    public MyText sliderTxt;
    public RectTransform content;
    public ButtonPress btnGet;
    public ButtonPress btnJump;
    public Image getNode;
    private void Awake()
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
