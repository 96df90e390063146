/*
 * View holder that, in Unity's Awake, finds the button, countdown image and countdown text by
 * fixed child paths.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiActSlotMachineDiscountItem: MonoBehaviour{
    public ButtonPress Btn;
    public Image CountDown;
    public MyText CountDownTxt;
    /// <summary>
    /// If a child path is missing, Transform.Find returns null and the GetComponent call that
    /// follows throws.
    /// </summary>
    void Awake(){
        Btn=transform.Find("Btn").GetComponent<ButtonPress>();
        CountDown=transform.Find("CountDown").GetComponent<Image>();
        CountDownTxt=transform.Find("CountDown/CountDownTxt").GetComponent<MyText>();
        
    }
}
