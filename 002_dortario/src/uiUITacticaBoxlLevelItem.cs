/*
 * Binds the chest level panel's progress slider, exp and level texts and probability button by
 * child path in Awake. Every path must exist under this object.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUITacticaBoxlLevelItem : MonoBehaviour
{
    public Slider ProgressBar;
    public MyText Exp;
    public MyText Level;
    public Button ShowBoxProbBtn;
    void Awake()
    {
        ProgressBar = this.transform.Find("ProgressBar").GetComponent<Slider>();
        Exp = this.transform.Find("ProgressBar/Exp").GetComponent<MyText>();
        Level = this.transform.Find("Level").GetComponent<MyText>();
        ShowBoxProbBtn = this.transform.Find("ShowBoxProbBtn").GetComponent<Button>();

    }

}
