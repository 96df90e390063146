using UnityEngine;
using UnityEngine.UI;

public class uiUISlotMachine_Act6_BtnItem : MonoBehaviour
{
    public ButtonPress btn;
    public MyText multipleBtn1Txt;
    void Awake()
    {
        this.btn = this.transform.Find("btn").GetComponent<ButtonPress>();
        this.multipleBtn1Txt = this.transform.Find("btn/multipleBtn1Txt").GetComponent<MyText>();
    }
}
