/*
 * Caches the quality area's current-level, next-level and max-level texts and its item group
 * container by direct child names; the fields stay null until Awake runs.
 */
using UnityEngine;

// ReSharper disable InconsistentNaming

public class uiUITechnicQualityAreaItem : MonoBehaviour
{
    public MyText CurrLv;
    public MyText NextLv;
    public MyText LevelMax;
    public RectTransform QualityItemGroup;

    void Awake()
    {
        CurrLv = transform.Find("CurrLv").GetComponent<MyText>();
        NextLv = transform.Find("NextLv").GetComponent<MyText>();
        LevelMax = transform.Find("LevelMax").GetComponent<MyText>();
        QualityItemGroup = transform.Find("QualityItemGroup").GetComponent<RectTransform>();
    }
}
