/*
 * Caches a renovate item's locked, unlocked and max-level nodes, its button, its two cost icons
 * with their needed counts, its text and its red dot in Awake. The cost parts sit under a
 * "#CostNode" child of the button, while MaxNode is a direct child of the root beside LockNode and
 * UnlockNode. Any renamed path makes GetComponent throw on a null Find result.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;

public class uiUIActDeviceRenovateItem : MonoBehaviour
{
    public RectTransform LockNode;
    public RectTransform UnlockNode;
    public ButtonPress Btn;
    public UnityEngine.UI.Image imgPieceProp;
    public MyText txtPieceNeedCount;
    public UnityEngine.UI.Image imgUpgradeProp;
    public MyText txtUpgradePropNeedCount;
    public MyText txtRenovate;
    public UnityEngine.UI.Image imgRedDot;
    public RectTransform MaxNode;
    void Awake(){
    	this.LockNode = this.transform.Find("LockNode").GetComponent<RectTransform>();
    	this.UnlockNode = this.transform.Find("UnlockNode").GetComponent<RectTransform>();
    	this.Btn = this.transform.Find("UnlockNode/Btn").GetComponent<ButtonPress>();
    	this.imgPieceProp = this.transform.Find("UnlockNode/Btn/#CostNode/imgPieceProp").GetComponent<UnityEngine.UI.Image>();
    	this.txtPieceNeedCount = this.transform.Find("UnlockNode/Btn/#CostNode/txtPieceNeedCount").GetComponent<MyText>();
    	this.imgUpgradeProp = this.transform.Find("UnlockNode/Btn/#CostNode/imgUpgradeProp").GetComponent<UnityEngine.UI.Image>();
    	this.txtUpgradePropNeedCount = this.transform.Find("UnlockNode/Btn/#CostNode/txtUpgradePropNeedCount").GetComponent<MyText>();
    	this.txtRenovate = this.transform.Find("UnlockNode/Btn/txtRenovate").GetComponent<MyText>();
    	this.imgRedDot = this.transform.Find("UnlockNode/Btn/imgRedDot").GetComponent<UnityEngine.UI.Image>();
    	this.MaxNode = this.transform.Find("MaxNode").GetComponent<RectTransform>();
    }
}
