/*
 * Caches the level-max profit item's button and its two texts, all found by fixed paths under
 * "Btn" in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;

public class uiUIActDeviceInfoLvMaxProfitItem : MonoBehaviour
{
    public ButtonPress Btn;
    public MyText txtMaxLv;
    public MyText txtMaxMultiplier;
    void Awake(){
    	this.Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
    	this.txtMaxLv = this.transform.Find("Btn/txtMaxLv").GetComponent<MyText>();
    	this.txtMaxMultiplier = this.transform.Find("Btn/txtMaxMultiplier").GetComponent<MyText>();
    }
}
