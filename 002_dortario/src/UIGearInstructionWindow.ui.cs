/*
 * Caches the instruction window's full-size Button and three rect transforms, ForgeAnimation,
 * Pointer and Exp, which all sit under its #Item1 child and are found by fixed path in Awake.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using TMPro;
using Text = TMPro.TextMeshProUGUI;


public class uiUIGearInstructionWindow : MonoBehaviour
{
    public ButtonPress Button;
    public RectTransform ForgeAnimation;
    public RectTransform Pointer;
    public RectTransform Exp;
    private void Awake()
    {
        Button = transform.Find("Button").GetComponent<ButtonPress>();
        ForgeAnimation = transform.Find("Button/#Item1/ForgeAnimation").GetComponent<RectTransform>();
        Pointer = transform.Find("Button/#Item1/Pointer").GetComponent<RectTransform>();
        Exp = transform.Find("Button/#Item1/Exp").GetComponent<RectTransform>();
    }
}
