/*
 * Binds the skip button and its label from the element's children when the component wakes.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

	public class uiUIBattleBtnSkipItem:UnityEngine.MonoBehaviour
	{
		public ButtonPress btnSkip;
		public MyText txtSkip;

		private void Awake()
		{
			btnSkip=transform.Find("btnSkip").GetComponent<ButtonPress>();
			txtSkip=transform.Find("btnSkip/txtSkip").GetComponent<MyText>();
		}
	}
