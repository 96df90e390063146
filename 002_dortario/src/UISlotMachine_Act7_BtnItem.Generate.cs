/*
 * On Awake, finds a multiplier button and its label under this object and stores them in public
 * fields.
 */
using UnityEngine.UI;
using UnityEngine;

public class uiUISlotMachine_Act7_BtnItem : MonoBehaviour
{
    public ButtonPress btn;
    public MyText multipleBtnTxt;

    private void Awake()
    {
        btn = transform.Find("btn").GetComponent<ButtonPress>();
        multipleBtnTxt = transform.Find("btn/multipleBtnTxt").GetComponent<MyText>();
    }
}
