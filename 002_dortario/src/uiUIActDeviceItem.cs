/*
 * Caches a device item's new-marker image and the GameObjects of its info and renovate sub-items,
 * which are found by their "ui#" child names in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;

public class uiUIActDeviceItem : MonoBehaviour
{
    public UnityEngine.UI.Image imgNew;
    public GameObject uiUIActDeviceInfoItem;
    public GameObject uiUIActDeviceRenovateItem;
    void Awake(){
    	this.imgNew = this.transform.Find("imgNew").GetComponent<UnityEngine.UI.Image>();
    	this.uiUIActDeviceInfoItem = this.transform.Find("ui#UIActDeviceInfoItem").gameObject;
    	this.uiUIActDeviceRenovateItem = this.transform.Find("ui#UIActDeviceRenovateItem").gameObject;
    }
}
