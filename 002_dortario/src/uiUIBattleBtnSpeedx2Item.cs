/*
 * Binds the speed button and its label text by child path in Awake.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

	public class uiUIBattleBtnSpeedx2Item:UnityEngine.MonoBehaviour
	{
		public ButtonPress btn;
		public MyText txt;

		private void Awake()
		{
			btn=transform.Find("btn").GetComponent<ButtonPress>();
			txt=transform.Find("btn/txt").GetComponent<MyText>();
		}
	}
