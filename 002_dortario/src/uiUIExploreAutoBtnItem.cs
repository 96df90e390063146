/*
 * Looks up the auto button's ButtonPress and its icon and text children under "Btn" in Awake, and
 * exposes them as public fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIExploreAutoBtnItem : MonoBehaviour
{
    public ButtonPress Btn;
    public Image imgAuto;
    public MyText txt;

    private void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<ButtonPress>();
        imgAuto = transform.Find("Btn/imgAuto").GetComponent<Image>();
        txt = transform.Find("Btn/txt").GetComponent<MyText>();
    }
}
