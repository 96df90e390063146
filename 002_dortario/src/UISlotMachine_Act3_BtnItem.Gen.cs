/*
 * Binds one multiplier button's press handler and label text by fixed child paths when Awake runs.
 */
using System;
using UnityEngine;

[Serializable]
public class uiUISlotMachine_Act3_BtnItem : MonoBehaviour
{
    public ButtonPress btn;
    public MyText multipleBtn1Txt;
    
    private void Awake()
    {
        btn = transform.Find("btn").GetComponent<ButtonPress>();
        multipleBtn1Txt = transform.Find("btn/multipleBtn1Txt").GetComponent<MyText>();
    } 
}
