/*
 * Binds a single text child named txt in Awake.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

	public class uiUIBattleCharacterAttentionItem:UnityEngine.MonoBehaviour
	{
		public MyText txt;

		private void Awake()
		{
			txt=transform.Find("txt").GetComponent<MyText>();
		}
	}
