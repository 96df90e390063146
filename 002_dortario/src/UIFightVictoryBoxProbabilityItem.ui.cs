/*
 * Binds the probability row's background, icon, probability text, quality-and-count text and info
 * button in Awake by fixed paths under imgBg.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIFightVictoryBoxProbabilityItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image imgBg;
    public UnityEngine.UI.Image imgBlueprintIcon;
    public MyText txtProbability;
    public MyText txtQualityAndNum;
    public ButtonPress btnInfo;
    private void Awake()
    {
				imgBg = transform.Find("imgBg").GetComponent<UnityEngine.UI.Image>();
				imgBlueprintIcon = transform.Find("imgBg/imgBlueprintIcon").GetComponent<UnityEngine.UI.Image>();
				txtProbability = transform.Find("imgBg/txtProbability").GetComponent<MyText>();
				txtQualityAndNum = transform.Find("imgBg/txtQualityAndNum").GetComponent<MyText>();
				btnInfo = transform.Find("imgBg/btnInfo").GetComponent<ButtonPress>();

    }
}
