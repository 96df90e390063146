/*
 * View holder that, in Unity's Awake, finds the button, countdown image, countdown text, red dot
 * and guide finger by fixed child paths.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiActSlotMachineRankItem: MonoBehaviour{
    public ButtonPress Btn;
    public Image CountDown;
    public MyText CountDownTxt;
    public Image redDot;
    public Image guideFinger;
    /// <summary>
    /// Each path is relative to this object; a missing child makes Find return null and the
    /// GetComponent call throw.
    /// </summary>
    void Awake(){
        Btn=transform.Find("Btn").GetComponent<ButtonPress>();
        CountDown=transform.Find("CountDown").GetComponent<Image>();
        CountDownTxt=transform.Find("CountDown/CountDownTxt").GetComponent<MyText>();
        redDot=transform.Find("redDot").GetComponent<Image>();
        guideFinger=transform.Find("guideFinger").GetComponent<Image>();
        
    }
}
