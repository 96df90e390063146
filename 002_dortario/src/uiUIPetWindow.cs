/*
 * Binds the close button and four sub-item objects found under "#Bg" during Awake. The sub-items
 * are kept as GameObjects; their own bindings are attached elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIPetWindow : MonoBehaviour
{

public Button CloseBtn;
public GameObject uiUIPetPropItem;
public GameObject uiUIPetBtnGroupItem;
public GameObject uiUIPetInfoItem;
public GameObject uiUIPetGroupItem;

private void Awake()
{
CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<Button>();
// Needs "this." because this field's name matches the uiUIPetPropItem class.
this.uiUIPetPropItem = transform.Find("#Bg/ui#UIPetPropItem").gameObject;
this.uiUIPetBtnGroupItem = transform.Find("#Bg/ui#UIPetBtnGroupItem").gameObject;
this.uiUIPetInfoItem = transform.Find("#Bg/ui#UIPetInfoItem").gameObject;
this.uiUIPetGroupItem = transform.Find("#Bg/ui#UIPetGroupItem").gameObject;

}

}
