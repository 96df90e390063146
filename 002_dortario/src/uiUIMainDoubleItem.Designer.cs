using DG.Tweening;
using ET;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIMainDoubleItem : MonoBehaviour
{
	public ButtonPress Btn;
	public UnityEngine.UI.Image OpenNode;
	public UnityEngine.UI.Slider OpenNodeProgress_Slider;
	public UnityEngine.UI.Mask OpenNodeProgress_Mask;
	public MyText txtMultiple;
	public MyText txtMinutes;
	public MyText txtLeftTime;
	public UnityEngine.UI.Image CloseNode;
	public UnityEngine.UI.Slider CloseNodeProgress;
	public UnityEngine.RectTransform TaskCompleteBubble;
	public MyText msg;
	public UnityEngine.ParticleSystem Fx;

	private void Awake()
	{
		Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
		OpenNode = this.transform.Find("Btn/#/OpenNode").GetComponent<UnityEngine.UI.Image>();
		OpenNodeProgress_Slider = this.transform.Find("Btn/#/OpenNode/OpenNodeProgress").GetComponent<UnityEngine.UI.Slider>();
		OpenNodeProgress_Mask = this.transform.Find("Btn/#/OpenNode/OpenNodeProgress").GetComponent<UnityEngine.UI.Mask>();
		txtMultiple = this.transform.Find("Btn/#/OpenNode/txtMultiple").GetComponent<MyText>();
		txtMinutes = this.transform.Find("Btn/#/OpenNode/txtMinutes").GetComponent<MyText>();
		txtLeftTime = this.transform.Find("Btn/#/OpenNode/txtLeftTime").GetComponent<MyText>();
		CloseNode = this.transform.Find("Btn/CloseNode").GetComponent<UnityEngine.UI.Image>();
		CloseNodeProgress = this.transform.Find("Btn/CloseNode/CloseNodeProgress").GetComponent<UnityEngine.UI.Slider>();
		TaskCompleteBubble = this.transform.Find("Btn/CloseNode/TaskCompleteBubble").GetComponent<UnityEngine.RectTransform>();
		msg = this.transform.Find("Btn/CloseNode/TaskCompleteBubble/#Bg/msg").GetComponent<MyText>();
		Fx = this.transform.Find("Btn/Fx#").GetComponent<UnityEngine.ParticleSystem>();
	}
}
