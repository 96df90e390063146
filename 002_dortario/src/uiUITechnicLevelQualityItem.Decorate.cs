/*
 * Caches one quality row's widgets by path in Awake. These are two backgrounds and a delta image
 * that UITechnicLevelQualityItem tints, the quality name, the current and next probability texts
 * inside a horizontal group, and the fall and up arrows.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class uiUITechnicLevelQualityItem : MonoBehaviour
{
    public Image Bg1;
    public Image Bg2;
    public Image Delta;
    public MyText QualityName;
    /// <summary>
    /// Holds both probability texts. A layout group skips inactive children, so hiding
    /// NextProbability leaves the current value laid out alone.
    /// </summary>
    public HorizontalLayoutGroup ProbabilityGroup;
    public MyText CurrProbability;
    public MyText NextProbability;
    public Image FallOfArrow;
    public Image UpArrow;
    private void Awake()
    {
        Bg1 = transform.Find("Bg1").GetComponent<Image>();
        Bg2 = transform.Find("Bg2").GetComponent<Image>();
        Delta = transform.Find("Delta").GetComponent<Image>();
        QualityName = transform.Find("QualityName").GetComponent<MyText>();
        ProbabilityGroup = transform.Find("ProbabilityGroup").GetComponent<HorizontalLayoutGroup>();
        CurrProbability = transform.Find("ProbabilityGroup/CurrProbability").GetComponent<MyText>();
        NextProbability = transform.Find("ProbabilityGroup/NextProbability").GetComponent<MyText>();
        // Both arrows sit directly under the row, outside the probability group.
        FallOfArrow = transform.Find("FallOfArrow").GetComponent<Image>();
        UpArrow = transform.Find("UpArrow").GetComponent<Image>();
    }
}
