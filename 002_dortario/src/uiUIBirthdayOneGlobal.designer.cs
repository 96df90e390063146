using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIBirthdayOneGlobal : MonoBehaviour
{
    public MyText GlobalPropCount;
    public ScrollRect ScrollView;
    public Slider Slider;
    public MyText LevelText;

    void Awake()
    {
        GlobalPropCount = transform.Find("#PropBackground/GlobalPropCount").GetComponent<MyText>();
        ScrollView = transform.Find("#ContributionArea/ScrollView").GetComponent<ScrollRect>();
        Slider = transform.Find("#ContributionArea/ScrollView/Slider").GetComponent<Slider>();
        LevelText = transform.Find("#ContributionArea/ScrollView/Slider/#Level/LevelText").GetComponent<MyText>();
    }
}
