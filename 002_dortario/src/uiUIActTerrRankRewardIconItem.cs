/*
 * Binds the reward icon prefab. Awake finds the two alternative roots (game prop and blueprint),
 * their icons, the count text and the click button by path under this transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIActTerrRankRewardIconItem : MonoBehaviour
{
    public RectTransform tranGameProp;
    public Image imgGamePropIcon;
    public RectTransform tranBlueprint;
    public Image imgBlueprintBg;
    public Image imgBlueprintIcon;
    public MyText txtCount;
    public ButtonPress btnIcon;
    private void Awake()
    {
        tranGameProp = this.transform.Find("tranGameProp").GetComponent<RectTransform>();
        imgGamePropIcon = this.transform.Find("tranGameProp/imgGamePropIcon").GetComponent<Image>();
        tranBlueprint = this.transform.Find("tranBlueprint").GetComponent<RectTransform>();
        imgBlueprintBg = this.transform.Find("tranBlueprint/imgBlueprintBg").GetComponent<Image>();
        // The blueprint icon sits under its background, so both move and toggle together with
        // tranBlueprint.
        imgBlueprintIcon = this.transform.Find("tranBlueprint/imgBlueprintBg/imgBlueprintIcon").GetComponent<Image>();
        txtCount = this.transform.Find("txtCount").GetComponent<MyText>();
        btnIcon = this.transform.Find("btnIcon").GetComponent<ButtonPress>();
    }
}
