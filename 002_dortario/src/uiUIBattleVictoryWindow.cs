/*
 * Caches the victory window's Spine graphic and its three result-panel child objects in Awake by
 * fixed child names, so those names must match the prefab hierarchy or the lookups fail.
 */
using DG.Tweening;
using ET;
using UnityEngine;
using UnityEngine.UI;
using Spine;
using Spine.Unity;

/// <summary>
/// 胜利窗口界面
/// </summary>
public class uiUIBattleVictoryWindow :MonoBehaviour
{ 
    public SkeletonGraphic spine;
    
    public GameObject uiUIDungeonVictoryItem1;
    public GameObject uiUIDungeonVictoryItem2;
    public GameObject uiUIWorldBossVictoryItem;
    
	private void Awake() {	
			
		spine = transform.Find("spine").GetComponent<SkeletonGraphic>();	
		
		this.uiUIDungeonVictoryItem1 = transform.Find("ui#UIDungeonVictoryItem1").gameObject;	
		
		this.uiUIDungeonVictoryItem2 = transform.Find("ui#UIDungeonVictoryItem2").gameObject;	
		
		this.uiUIWorldBossVictoryItem = transform.Find("ui#UIWorldBossVictoryItem").gameObject;	
		
	}
}
