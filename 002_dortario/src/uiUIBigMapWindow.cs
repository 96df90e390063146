/*
 * Looks up the big-map window's pool image and close button in Awake by fixed hierarchy paths; the
 * button and its scale animation come from the same node.
 */
using DG.Tweening;
using ET;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Game;

/// <summary>
/// 大地图界面
/// </summary>
public class uiUIBigMapWindow :MonoBehaviour
{ 
    public Image LevelItenPool;
    
    public Button Close_Button;
    public ButtonScaleAnim Close_ButtonScaleAnim;
    
	private void Awake() {	
			
		LevelItenPool = transform.Find("#/#/LevelItenPool").GetComponent<Image>();	
		
		Close_Button = transform.Find("#/Close").GetComponent<Button>();	
		
			
		Close_ButtonScaleAnim = transform.Find("#/Close").GetComponent<ButtonScaleAnim>();	
		
	}
}
