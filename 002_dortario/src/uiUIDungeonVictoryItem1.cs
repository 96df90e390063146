/*
 * Holds references to the widgets of a dungeon victory panel, found in Awake by paths relative to
 * this object: chest count and record texts, the reward scroll list, the no-reward label, and the
 * confirm and challenge-again buttons with a ticket icon and count. Several fields read different
 * components from one node, such as the record text and its size fitter.
 */
using DG.Tweening;
using ET;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 胜利界面
/// </summary>
public class uiUIDungeonVictoryItem1 :MonoBehaviour
{ 

    public MyText txtChestNum;
    public MyText NewRecord_MyText;
    
    public ContentSizeFitter NewRecord_ContentSizeFitter;
    
    public ScrollRect sclvRewardList;
    

    public GridLayoutGroup tranRewardList;
    
    public MyText NoReward_MyText;
    
    public ContentSizeFitter NoReward_ContentSizeFitter;
    
    public ButtonPress btnSure;
    
    public ButtonPress btnChallengeAgain;
    
    public Image imgTicketIcon;
    
    public MyText txtTicketNum_MyText;
    
    public ContentSizeFitter txtTicketNum_ContentSizeFitter;
    
    public TextSetMaxWidth txtTicketNum_TextSetMaxWidth;
    
	private void Awake() {	
		
		// Every path must match the prefab hierarchy; a missing node makes Find return null and
		// the GetComponent call on it then throws.
		this.txtChestNum = transform.Find("#ResultTextArea/txtChestNum").GetComponent<MyText>();
			
		this.NewRecord_MyText = transform.Find("#ResultTextArea/NewRecord").GetComponent<MyText>();
			
		this.NewRecord_ContentSizeFitter = transform.Find("#ResultTextArea/NewRecord").GetComponent<ContentSizeFitter>();
			
		sclvRewardList = transform.Find("sclvRewardList").GetComponent<ScrollRect>();	
		
		tranRewardList = transform.Find("sclvRewardList/#Viewport/tranRewardList").GetComponent<GridLayoutGroup>();	
		
		this.NoReward_MyText = transform.Find("NoReward").GetComponent<MyText>();
			
		this.NoReward_ContentSizeFitter = transform.Find("NoReward").GetComponent<ContentSizeFitter>();
			
		btnSure = transform.Find("#btnList/btnSure").GetComponent<ButtonPress>();	
		
		btnChallengeAgain = transform.Find("#btnList/btnChallengeAgain").GetComponent<ButtonPress>();	
		
			
		// The ticket icon and its count text are children of the challenge-again button, so moving
		// that button in the prefab changes all four of these paths.
		imgTicketIcon = transform.Find("#btnList/btnChallengeAgain/imgTicketIcon").GetComponent<Image>();	
		
		this.txtTicketNum_MyText = transform.Find("#btnList/btnChallengeAgain/imgTicketIcon/txtTicketNum").GetComponent<MyText>();
			
		this.txtTicketNum_ContentSizeFitter = transform.Find("#btnList/btnChallengeAgain/imgTicketIcon/txtTicketNum").GetComponent<ContentSizeFitter>();
			
		this.txtTicketNum_TextSetMaxWidth = transform.Find("#btnList/btnChallengeAgain/imgTicketIcon/txtTicketNum").GetComponent<TextSetMaxWidth>();
			
	}
}
