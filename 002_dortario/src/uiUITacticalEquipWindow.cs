/*
 * Finds the window's buttons, the red dot and the three child panel roots under #Bg in Awake. The
 * panel roots are kept as plain GameObjects because the window passes them to each panel's Awake,
 * and each panel binds its own widgets.
 */
using UnityEngine;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine.UI;
using Spine.Unity;


//此脚本会在绑定后自动生成
public class uiUITacticalEquipWindow : MonoBehaviour
{
    public UnityEngine.UI.Button CloseBtn;
	public UnityEngine.UI.Button GetMoreBtn;
	public UnityEngine.UI.Image GetMoreRedDot;
	public UnityEngine.UI.Button StrengthenAllBtn;
	public UnityEngine.GameObject uiUITacticalDressedEquipsItem;
	public UnityEngine.GameObject uiUITacticalSelectedEquipItem;
	public UnityEngine.GameObject uiUITacticalEquipGroupItem;
    
    private void Awake()
    {
        CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<UnityEngine.UI.Button>();
		GetMoreBtn = transform.Find("#Bg/GetMoreBtn").GetComponent<UnityEngine.UI.Button>();
		GetMoreRedDot = transform.Find("#Bg/GetMoreBtn/GetMoreRedDot").GetComponent<UnityEngine.UI.Image>();
		StrengthenAllBtn = transform.Find("#Bg/StrengthenAllBtn").GetComponent<UnityEngine.UI.Button>();
		// Transform.Find treats only "/" as a separator, so "#" is a literal part of these child
		// names.
		uiUITacticalDressedEquipsItem = transform.Find("#Bg/ui#UITacticalDressedEquipsItem").gameObject;
		uiUITacticalSelectedEquipItem = transform.Find("#Bg/ui#UITacticalSelectedEquipItem").gameObject;
		uiUITacticalEquipGroupItem = transform.Find("#Bg/ui#UITacticalEquipGroupItem").gameObject;
        
    }
}
