/*
 * Finds the slider, points text and reward item row by child path in Awake. The paths must match
 * the prefab hierarchy.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;

public class uiUIReturnRewardPointsNode : MonoBehaviour
{	

    public Slider slider;
    public MyText curPointsTxt;
    public HorizontalLayoutGroup content;
    void Awake()
    {
        // Transform.Find returns null for a wrong path, and calling GetComponent on it then
        // throws.
        slider = transform.Find("#bg/slider").GetComponent<Slider>();
        curPointsTxt = transform.Find("#bg/#/curPointsTxt").GetComponent<MyText>();
        content = transform.Find("#bg/content").GetComponent<HorizontalLayoutGroup>();
    }
}
