using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIBirthdayOnePersonal : MonoBehaviour
{
    public Image PropBackground;
    public MyText PropCount;
    public ButtonPress DecorateButton;
    public ScrollRect ScrollView;
    public Slider Slider;
    public MyText LevelText;

    void Awake()
    {
        PropBackground = transform.Find("PropBackground").GetComponent<Image>();
        PropCount = transform.Find("PropBackground/PropCount").GetComponent<MyText>();
        DecorateButton = transform.Find("DecorateButton").GetComponent<ButtonPress>();
        ScrollView = transform.Find("#ContributionArea/ScrollView").GetComponent<ScrollRect>();
        Slider = transform.Find("#ContributionArea/ScrollView/Slider").GetComponent<Slider>();
        LevelText = transform.Find("#ContributionArea/ScrollView/Slider/#Level/LevelText").GetComponent<MyText>();
    }
}
