/*
 * Caches references into a device info item's child hierarchy during Awake. Each field is found by
 * a fixed path relative to this transform. The three sub-item fields hold GameObjects rather than
 * components. If a path no longer exists, Find returns null and the GetComponent call throws.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;

public class uiUIActDeviceInfoItem : MonoBehaviour
{
    public RectTransform LockNode;
    public RectTransform UnlockNode;
    public ButtonPress Btn;
    public UnityEngine.UI.Image bg;
    public MyText txtDeviceName;
    public MyText txtDeviceTableName;
    public GameObject uiUIActDeviceInfoProductItem;
    public GameObject uiUIActDeviceInfoProfitItem;
    public GameObject uiUIActDeviceInfoLvMaxProfitItem;
    void Awake(){
    	this.LockNode = this.transform.Find("LockNode").GetComponent<RectTransform>();
    	this.UnlockNode = this.transform.Find("UnlockNode").GetComponent<RectTransform>();
    	// Btn and bg sit under UnlockNode, while both name texts are direct children of the root,
    	// so they stay visible in the locked state as well.
    	this.Btn = this.transform.Find("UnlockNode/Btn").GetComponent<ButtonPress>();
    	this.bg = this.transform.Find("UnlockNode/Btn/bg").GetComponent<UnityEngine.UI.Image>();
    	this.txtDeviceName = this.transform.Find("txtDeviceName").GetComponent<MyText>();
    	this.txtDeviceTableName = this.transform.Find("txtDeviceTableName").GetComponent<MyText>();
    	this.uiUIActDeviceInfoProductItem = this.transform.Find("UnlockNode/Btn/ui#UIActDeviceInfoProductItem").gameObject;
    	this.uiUIActDeviceInfoProfitItem = this.transform.Find("UnlockNode/Btn/ui#UIActDeviceInfoProfitItem").gameObject;
    	this.uiUIActDeviceInfoLvMaxProfitItem = this.transform.Find("UnlockNode/Btn/ui#UIActDeviceInfoLvMaxProfitItem").gameObject;
    }
}
