/*
 * Caches the child components of a needed-raw-material row when the object wakes, so
 * NeedRawmaterialItem can reach its button, icon and count text through public fields.
 */
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

public class uiNeedRawmaterialItem : MonoBehaviour
{
    public Button Info_Button;

    public ButtonScaleAnim Info_ButtonScaleAnim;

    public Image RawmaterialIcon;

    public Text RawmaterialNum_Text;

    public Outline RawmaterialNum_Outline;

    void Awake()
    {
        // Paths are relative to this transform, and a renamed or moved child makes Find return
        // null so the following GetComponent throws.
        Info_Button = this.transform.Find("Info").GetComponent<Button>();
        Info_ButtonScaleAnim = this.transform.Find("Info").GetComponent<ButtonScaleAnim>();
        RawmaterialIcon = this.transform.Find("Info/RawmaterialIcon").GetComponent<Image>();
        RawmaterialNum_Text = this.transform.Find("Info/RawmaterialNum").GetComponent<Text>();
        RawmaterialNum_Outline = this.transform.Find("Info/RawmaterialNum").GetComponent<Outline>();
    }
}
