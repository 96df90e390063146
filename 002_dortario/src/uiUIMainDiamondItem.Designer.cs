using DG.Tweening;
using ET;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIMainDiamondItem : MonoBehaviour
{
	public ButtonPress Btn;
	public UnityEngine.UI.Image DiamondsTarget;
	public UnityEngine.UI.Text TotalDiamonds;

	private void Awake()
	{
		Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
		DiamondsTarget = this.transform.Find("Btn/DiamondsTarget").GetComponent<UnityEngine.UI.Image>();
		TotalDiamonds = this.transform.Find("Btn/TotalDiamonds").GetComponent<UnityEngine.UI.Text>();
	}
}
