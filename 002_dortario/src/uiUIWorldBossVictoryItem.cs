/*
 * Holds references to the world boss victory panel widgets used by UIWorldBossVictoryItem, looked
 * up in Awake by paths relative to this object: point icon, score, record, turn and rank texts,
 * the reward list grid and the confirm button.
 */
using DG.Tweening;
using ET;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 胜利界面
/// </summary>
public class uiUIWorldBossVictoryItem :MonoBehaviour
{ 

    public Image Icon;
    
    public MyText txtScore_MyText;
    
    public ContentSizeFitter txtScore_ContentSizeFitter;
    
    public MyText NewRecord_MyText;
    
    public ContentSizeFitter NewRecord_ContentSizeFitter;
    
    public MyText txtTurn_MyText;
    
    public ContentSizeFitter txtTurn_ContentSizeFitter;
    
    public MyText txtRank;
    
    public ScrollRect sclvRewardList;
    

    public GridLayoutGroup tranRewardList;
    
    public ButtonPress btnSure;
    
	private void Awake() {	
		
		Icon = transform.Find("#ResultTextArea/#Result1/Icon").GetComponent<Image>();	
		
		this.txtScore_MyText = transform.Find("#ResultTextArea/#Result1/txtScore").GetComponent<MyText>();
			
		this.txtScore_ContentSizeFitter = transform.Find("#ResultTextArea/#Result1/txtScore").GetComponent<ContentSizeFitter>();
			
		// The record label is a child of the score text node.
		this.NewRecord_MyText = transform.Find("#ResultTextArea/#Result1/txtScore/NewRecord").GetComponent<MyText>();
			
		this.NewRecord_ContentSizeFitter = transform.Find("#ResultTextArea/#Result1/txtScore/NewRecord").GetComponent<ContentSizeFitter>();
			
		this.txtTurn_MyText = transform.Find("#ResultTextArea/#Result2/txtTurn").GetComponent<MyText>();
			
		this.txtTurn_ContentSizeFitter = transform.Find("#ResultTextArea/#Result2/txtTurn").GetComponent<ContentSizeFitter>();
			
		// The rank text sits in a separate branch from the score and turn results;
		// UIWorldBossVictoryItem writes either a number or a text ID to it.
		this.txtRank = transform.Find("#RankNode/#txtRankNode/txtRank").GetComponent<MyText>();
			
		sclvRewardList = transform.Find("sclvRewardList").GetComponent<ScrollRect>();	
		
		// Reward elements are created under this grid's transform.
		tranRewardList = transform.Find("sclvRewardList/#Viewport/tranRewardList").GetComponent<GridLayoutGroup>();	
		
		btnSure = transform.Find("btnSure").GetComponent<ButtonPress>();	
		
	}
}
