/*
 * Holds the personal panel's widgets and fills them in Awake from fixed child paths. Unlike the
 * global panel, the prop background here is found without the leading "#".
 */
using UnityEngine;
using UnityEngine.UI;



public class uiUIValentinesDayPersonal : MonoBehaviour
{
    public Image PropBackground;
    public MyText PropCount;
    public ButtonPress DecorateButton;
    public ScrollRect ScrollView;
    public Slider Slider;
    public MyText LevelText;

    private void Awake()
    {
        PropBackground = transform.Find("PropBackground").GetComponent<Image>();
        // The count text is a child of PropBackground, so its path must change if that parent
        // moves.
        PropCount = transform.Find("PropBackground/PropCount").GetComponent<MyText>();
        DecorateButton = transform.Find("DecorateButton").GetComponent<ButtonPress>();
        ScrollView = transform.Find("#ContributionArea/ScrollView").GetComponent<ScrollRect>();
        Slider = transform.Find("#ContributionArea/ScrollView/Slider").GetComponent<Slider>();
        LevelText = transform.Find("#ContributionArea/ScrollView/Slider/#Level/LevelText").GetComponent<MyText>();
    }
}
