/*
 * Binds the probability window's close button, level text, arrows and row group by path.
 * UITacticalBoxProbabilityWindow reads each row under ProbabilityItemGroup and expects it to have
 * a child named Probability with a Text component.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUITacticalBoxProbabilityWindow : MonoBehaviour
{
    public Button CloseBtn;
    public MyText Level;
    public Button LeftArrowBtn;
    public Button RightArrowBtn;
    public RectTransform ProbabilityItemGroup;
    void Awake()
    {
        CloseBtn = this.transform.Find("#Bg/CloseBtn").GetComponent<Button>();
        Level = this.transform.Find("#Bg/#Level/Level").GetComponent<MyText>();
        LeftArrowBtn = this.transform.Find("#Bg/#Level/LeftArrowBtn").GetComponent<Button>();
        RightArrowBtn = this.transform.Find("#Bg/#Level/RightArrowBtn").GetComponent<Button>();
        ProbabilityItemGroup = this.transform.Find("#Bg/ProbabilityItemGroup").GetComponent<RectTransform>();

    }

}
