/*
 * Caches the level-up card's widgets in Awake using fixed child paths under QualityBg, so the card
 * code can fill them without searching. Each path must match the prefab. If a child is renamed or
 * moved, Find returns null and the GetComponent call on it throws.
 */
using UnityEngine;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine.UI;
using Spine.Unity;


//此脚本会在绑定后自动生成
public class uiUITacticalEquipUpgradeItem : MonoBehaviour
{
    public UnityEngine.UI.Image QualityBg;
	public UnityEngine.UI.Image Icon;
	public UnityEngine.UI.HorizontalLayoutGroup UIStarsItem;
	public UnityEngine.UI.Image Star;
	public Spine.Unity.SkeletonGraphic Spine_SkeletonGraphic;
	public Spine.Unity.SkeletonRootMotion Spine_SkeletonRootMotion;
	public UnityEngine.UI.HorizontalLayoutGroup LevelItem;
	public MyText BeforeLevel_MyText;
	public UnityEngine.UI.ContentSizeFitter BeforeLevel_ContentSizeFitter;
	public TextSetMaxWidth BeforeLevel_TextSetMaxWidth;
	public MyText CurrLevel_MyText;
	public UnityEngine.UI.ContentSizeFitter CurrLevel_ContentSizeFitter;
	public TextSetMaxWidth CurrLevel_TextSetMaxWidth;
    
    private void Awake()
    {
        QualityBg = transform.Find("QualityBg").GetComponent<UnityEngine.UI.Image>();
		Icon = transform.Find("QualityBg/Icon").GetComponent<UnityEngine.UI.Image>();
		// The stars node is bound as its layout group; the card wraps its GameObject in a stars
		// widget.
		UIStarsItem = transform.Find("QualityBg/UIStarsItem").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
		Star = transform.Find("QualityBg/UIStarsItem/Star").GetComponent<UnityEngine.UI.Image>();
		// The Spine node carries two components, so both are fetched from the same path.
		Spine_SkeletonGraphic = transform.Find("QualityBg/Spine").GetComponent<Spine.Unity.SkeletonGraphic>();
		Spine_SkeletonRootMotion = transform.Find("QualityBg/Spine").GetComponent<Spine.Unity.SkeletonRootMotion>();
		LevelItem = transform.Find("QualityBg/LevelItem").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
		// BeforeLevel and CurrLevel each provide a text, a size fitter and a max-width component,
		// all read from one node.
		BeforeLevel_MyText = transform.Find("QualityBg/LevelItem/BeforeLevel").GetComponent<MyText>();
		BeforeLevel_ContentSizeFitter = transform.Find("QualityBg/LevelItem/BeforeLevel").GetComponent<UnityEngine.UI.ContentSizeFitter>();
		BeforeLevel_TextSetMaxWidth = transform.Find("QualityBg/LevelItem/BeforeLevel").GetComponent<TextSetMaxWidth>();
		CurrLevel_MyText = transform.Find("QualityBg/LevelItem/CurrLevel").GetComponent<MyText>();
		CurrLevel_ContentSizeFitter = transform.Find("QualityBg/LevelItem/CurrLevel").GetComponent<UnityEngine.UI.ContentSizeFitter>();
		CurrLevel_TextSetMaxWidth = transform.Find("QualityBg/LevelItem/CurrLevel").GetComponent<TextSetMaxWidth>();
        
    }
}
