/*
 * View holder for the other-currency slot; Awake caches the press button and two images found by
 * fixed paths under Btn.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainOtherCurrencyItem : MonoBehaviour
{
    public ButtonPress Btn;
    public Image OthersTarget;
    public Image OthersInfo;
    private void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<ButtonPress>();
        OthersTarget = transform.Find("Btn/OthersTarget").GetComponent<Image>();
        OthersInfo = transform.Find("Btn/OthersInfo").GetComponent<Image>();
    }
}
