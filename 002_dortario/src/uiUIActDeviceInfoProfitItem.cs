/*
 * Caches a profit item's title, coin and time icons with their counts, and a detail button in
 * Awake. Every element is a direct child of this transform, found by name, so reparenting one in
 * the prefab breaks its lookup.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;

public class uiUIActDeviceInfoProfitItem : MonoBehaviour
{
    public MyText title;
    public UnityEngine.UI.Image imgCoin;
    public MyText txtCoinCount;
    public UnityEngine.UI.Image imgTime;
    public MyText txtTimeCount;
    public ButtonPress BtnDetail;
    void Awake(){
    	this.title = this.transform.Find("title").GetComponent<MyText>();
    	this.imgCoin = this.transform.Find("imgCoin").GetComponent<UnityEngine.UI.Image>();
    	this.txtCoinCount = this.transform.Find("txtCoinCount").GetComponent<MyText>();
    	this.imgTime = this.transform.Find("imgTime").GetComponent<UnityEngine.UI.Image>();
    	this.txtTimeCount = this.transform.Find("txtTimeCount").GetComponent<MyText>();
    	this.BtnDetail = this.transform.Find("BtnDetail").GetComponent<ButtonPress>();
    }
}
