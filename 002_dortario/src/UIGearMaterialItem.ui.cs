/*
 * Caches the material slot's two state roots, HasPropNode and NoPropNode. The button, icon, count
 * text and selection highlight all sit inside HasPropNode, so hiding that root hides all of them.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using TMPro;
using Text = TMPro.TextMeshProUGUI;
public class uiUIGearMaterialItem : MonoBehaviour
{
    public RectTransform HasPropNode;
    public ButtonPress Btn;
    public UnityEngine.UI.Image prop;
    public MyText txtCount;
    /// <summary>
    /// The selection image lives inside HasPropNode, so it cannot show on an empty slot.
    /// </summary>
    public UnityEngine.UI.Image select;
    public RectTransform NoPropNode;
    private void Awake()
    {
        HasPropNode = transform.Find("HasPropNode").GetComponent<RectTransform>();
        Btn = transform.Find("HasPropNode/Btn").GetComponent<ButtonPress>();
        prop = transform.Find("HasPropNode/Btn/prop").GetComponent<UnityEngine.UI.Image>();
        txtCount = transform.Find("HasPropNode/Btn/txtCount").GetComponent<MyText>();
        select = transform.Find("HasPropNode/Btn/select").GetComponent<UnityEngine.UI.Image>();
        NoPropNode = transform.Find("NoPropNode").GetComponent<RectTransform>();
    }
}
