/*
 * Binds a row's description button and text by child name during Awake.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIPlayerDataAttrItem : MonoBehaviour
{

public ButtonPress btnDes;
public MyText AttrInfo;

private void Awake()
{
btnDes = transform.Find("btnDes").GetComponent<ButtonPress>();
AttrInfo = transform.Find("AttrInfo").GetComponent<MyText>();

}

}
