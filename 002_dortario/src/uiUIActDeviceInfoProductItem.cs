/*
 * Caches a product item's background, image, renovate-level text and piece-progress parts in
 * Awake, all found under "productBg". A missing path makes GetComponent throw.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;

public class uiUIActDeviceInfoProductItem : MonoBehaviour
{
    public UnityEngine.UI.Image productBg;
    public UnityEngine.UI.Image imgProduct;
    public MyText txtRenovateLv;
    public UnityEngine.UI.Image ProgressNode;
    public UnityEngine.UI.Image ProgressBar;
    public MyText PieceNum;
    void Awake(){
    	this.productBg = this.transform.Find("productBg").GetComponent<UnityEngine.UI.Image>();
    	this.imgProduct = this.transform.Find("productBg/imgProduct").GetComponent<UnityEngine.UI.Image>();
    	this.txtRenovateLv = this.transform.Find("productBg/txtRenovateLv").GetComponent<MyText>();
    	this.ProgressNode = this.transform.Find("productBg/ProgressNode").GetComponent<UnityEngine.UI.Image>();
    	// "#" is a literal intermediate child name between ProgressNode and ProgressBar, so the
    	// bar is not a direct child of ProgressNode.
    	this.ProgressBar = this.transform.Find("productBg/ProgressNode/#/ProgressBar").GetComponent<UnityEngine.UI.Image>();
    	this.PieceNum = this.transform.Find("productBg/ProgressNode/PieceNum").GetComponent<MyText>();
    }
}
