/*
 * Finds a probability row's percentage text, its quality text with that text's size fitter, and
 * the stars layout nested inside the quality text, by child path at wake.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIPetBoxProbabilityItem : MonoBehaviour
{
    public MyText Probability;
    public MyText Quality_MyText;
    public ContentSizeFitter Quality_ContentSizeFitter;
    public HorizontalLayoutGroup UIStarsItem;

    private void Awake()
    {
        Probability = transform.Find("Probability").GetComponent<MyText>();
        Quality_MyText = transform.Find("Quality").GetComponent<MyText>();
        Quality_ContentSizeFitter = transform.Find("Quality").GetComponent<ContentSizeFitter>();
        UIStarsItem = transform.Find("Quality/UIStarsItem").GetComponent<HorizontalLayoutGroup>();
    }
}
