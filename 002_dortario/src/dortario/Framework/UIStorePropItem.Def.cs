/*
 * Binds one reward cell's children when the component wakes. The cell is a button holding the icon
 * and count text, a rune quality background with a two-star row, and a pet quality background with
 * its own two-star row. UIStorePropItem chooses between the two backgrounds by reward type.
 */
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.UI;


namespace Dortario.Framework
{
	public partial class uiUIStorePropItem: MonoBehaviour
	{
		public ButtonPress Btn;
		public UnityEngine.UI.Image RuneQualityBg;
		public UnityEngine.UI.HorizontalLayoutGroup UIStarsItem;
		public UnityEngine.UI.Image Star;
		public UnityEngine.UI.Image Star_1;
		public RectTransform PetQualityBg;
		public UnityEngine.UI.HorizontalLayoutGroup PetStartList;
		public UnityEngine.UI.Image start;
		public UnityEngine.UI.Image start_1;
		public UnityEngine.UI.Image Icon;
		public MyText Count;

		private void Awake()
		{
			Btn = transform.Find("Btn").GetComponent<ButtonPress>();
		RuneQualityBg = transform.Find("Btn/RuneQualityBg").GetComponent<UnityEngine.UI.Image>();
		UIStarsItem = transform.Find("Btn/RuneQualityBg/UIStarsItem").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
		Star = transform.Find("Btn/RuneQualityBg/UIStarsItem/Star").GetComponent<UnityEngine.UI.Image>();
		Star_1 = transform.Find("Btn/RuneQualityBg/UIStarsItem/Star_1").GetComponent<UnityEngine.UI.Image>();
		// PetQualityBg is bound as a plain RectTransform; the shown code only toggles its active
		// state.
		PetQualityBg = transform.Find("Btn/PetQualityBg").GetComponent<RectTransform>();
		PetStartList = transform.Find("Btn/PetQualityBg/PetStartList").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
		start = transform.Find("Btn/PetQualityBg/PetStartList/start").GetComponent<UnityEngine.UI.Image>();
		start_1 = transform.Find("Btn/PetQualityBg/PetStartList/start_1").GetComponent<UnityEngine.UI.Image>();
		Icon = transform.Find("Btn/Icon").GetComponent<UnityEngine.UI.Image>();
		Count = transform.Find("Btn/Count").GetComponent<MyText>();
		}
	}
}
