/*
 * Holds references to the Dungeon2 victory panel widgets used by UIDungeonVictoryItem2, looked up
 * in Awake by paths relative to this object: level name and description, the reward scroll list,
 * the no-reward label, and the confirm and next-level buttons with a ticket icon and count.
 */
using DG.Tweening;
using ET;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 胜利界面
/// </summary>
public class uiUIDungeonVictoryItem2 :MonoBehaviour
{ 

    public MyText txtLevelName;
    public MyText LevelDescription_MyText;
    
    public ContentSizeFitter LevelDescription_ContentSizeFitter;
    
    public ScrollRect sclvRewardList;
    

    public GridLayoutGroup tranRewardList;
    
    public MyText NoReward_MyText;
    
    public ContentSizeFitter NoReward_ContentSizeFitter;
    
    public ButtonPress btnSure;
    
    public ButtonPress btnNextLevel;
    
    public Image imgTicketIcon;
    
    public MyText txtTicketNum_MyText;
    
    public ContentSizeFitter txtTicketNum_ContentSizeFitter;
    
    public TextSetMaxWidth txtTicketNum_TextSetMaxWidth;
    
	private void Awake() {	
		
		// Paths must match the prefab; Find returns null for a missing node and the following
		// GetComponent then throws.
		this.txtLevelName = transform.Find("txtLevelName").GetComponent<MyText>();
			
		this.LevelDescription_MyText = transform.Find("LevelDescription").GetComponent<MyText>();
			
		this.LevelDescription_ContentSizeFitter = transform.Find("LevelDescription").GetComponent<ContentSizeFitter>();
			
		sclvRewardList = transform.Find("sclvRewardList").GetComponent<ScrollRect>();	
		
		// UIDungeonVictoryItem2 parents each reward element under this grid's transform.
		tranRewardList = transform.Find("sclvRewardList/#Viewport/tranRewardList").GetComponent<GridLayoutGroup>();	
		
		this.NoReward_MyText = transform.Find("NoReward").GetComponent<MyText>();
			
		this.NoReward_ContentSizeFitter = transform.Find("NoReward").GetComponent<ContentSizeFitter>();
			
		btnSure = transform.Find("#btnList/btnSure").GetComponent<ButtonPress>();	
		
		btnNextLevel = transform.Find("#btnList/btnNextLevel").GetComponent<ButtonPress>();	
		
			
		// The ticket icon and count sit under the next-level button; the count node supplies three
		// components, so its path appears three times.
		imgTicketIcon = transform.Find("#btnList/btnNextLevel/imgTicketIcon").GetComponent<Image>();	
		
		this.txtTicketNum_MyText = transform.Find("#btnList/btnNextLevel/imgTicketIcon/txtTicketNum").GetComponent<MyText>();
			
		this.txtTicketNum_ContentSizeFitter = transform.Find("#btnList/btnNextLevel/imgTicketIcon/txtTicketNum").GetComponent<ContentSizeFitter>();
			
		this.txtTicketNum_TextSetMaxWidth = transform.Find("#btnList/btnNextLevel/imgTicketIcon/txtTicketNum").GetComponent<TextSetMaxWidth>();
			
	}
}
