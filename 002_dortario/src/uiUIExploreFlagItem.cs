/*
 * Looks up the flag button's ButtonPress and its five images in Awake: background, mask, flag,
 * lock and red dot, all directly under "Btn".
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIExploreFlagItem : MonoBehaviour
{
    public ButtonPress Btn;
    public Image imgBg;
    public Image imgMask;
    public Image imgFlag;
    public Image imgLock;
    public Image imgRedDot;

    private void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<ButtonPress>();
        imgBg = transform.Find("Btn/imgBg").GetComponent<Image>();
        imgMask = transform.Find("Btn/imgMask").GetComponent<Image>();
        imgFlag = transform.Find("Btn/imgFlag").GetComponent<Image>();
        imgLock = transform.Find("Btn/imgLock").GetComponent<Image>();
        imgRedDot = transform.Find("Btn/imgRedDot").GetComponent<Image>();
    }
}
