/*
 * Holds the global panel's widgets and fills them in Awake from fixed child paths. If a child is
 * missing, Find returns null and the chained GetComponent call throws.
 */
using UnityEngine;
using UnityEngine.UI;



public class uiUIValentinesDayGlobal : MonoBehaviour
{
    public MyText GlobalPropCount;
    public ScrollRect ScrollView;
    public Slider Slider;
    public MyText LevelText;

    private void Awake()
    {
        GlobalPropCount = transform.Find("#PropBackground/GlobalPropCount").GetComponent<MyText>();
        ScrollView = transform.Find("#ContributionArea/ScrollView").GetComponent<ScrollRect>();
        Slider = transform.Find("#ContributionArea/ScrollView/Slider").GetComponent<Slider>();
        LevelText = transform.Find("#ContributionArea/ScrollView/Slider/#Level/LevelText").GetComponent<MyText>();
    }
}
