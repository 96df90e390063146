/*
 * Caches a manager item's locked and unlocked nodes, its button, and the manager image and level
 * text in Awake. All of them except the two nodes live under UnlockNode/Btn/managerBg, so renaming
 * that chain breaks every lookup below it.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;

public class uiUIActDeviceInfoManagerItem : MonoBehaviour
{
    public RectTransform LockNode;
    public RectTransform UnlockNode;
    public ButtonPress Btn;
    public UnityEngine.UI.Image managerBg;
    public UnityEngine.UI.Image imgManager;
    public MyText txtManagerLv;
    void Awake(){
    	this.LockNode = this.transform.Find("LockNode").GetComponent<RectTransform>();
    	this.UnlockNode = this.transform.Find("UnlockNode").GetComponent<RectTransform>();
    	this.Btn = this.transform.Find("UnlockNode/Btn").GetComponent<ButtonPress>();
    	this.managerBg = this.transform.Find("UnlockNode/Btn/managerBg").GetComponent<UnityEngine.UI.Image>();
    	// imgManager and txtManagerLv are children of managerBg, not of Btn directly.
    	this.imgManager = this.transform.Find("UnlockNode/Btn/managerBg/imgManager").GetComponent<UnityEngine.UI.Image>();
    	this.txtManagerLv = this.transform.Find("UnlockNode/Btn/managerBg/txtManagerLv").GetComponent<MyText>();
    }
}
