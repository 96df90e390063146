/*
 * Looks up a task row's text, bar, buttons, claimed mark and reward container by fixed child paths
 * in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIChristmasPassTaskItem : MonoBehaviour
{
    private void Awake()
    {
        descTxt =  transform.Find("descTxt").GetComponent<MyText>();
        slider =  transform.Find("slider").GetComponent<Slider>();
        sliderTxt =  transform.Find("slider/sliderTxt").GetComponent<MyText>();
        // Parent of the reward slots, which the row positions manually through anchoredPosition.
        content =  transform.Find("content").GetComponent<RectTransform>();
        btnGet =  transform.Find("btnGet").GetComponent<ButtonPress>();
        btnJump =  transform.Find("btnJump").GetComponent<ButtonPress>();
        getNode =  transform.Find("getNode").GetComponent<Image>();
    }

    public MyText descTxt;
    public Slider slider;
    public MyText sliderTxt;
    public RectTransform content;
    public ButtonPress btnGet;
    public ButtonPress btnJump;
    public Image getNode;

}
