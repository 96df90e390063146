/*
 * Caches the quit dialog's two buttons from under the "#" child.
 */
using UnityEngine;
using UnityEngine.UI;
using ET;
public class uiUIQuitGame:MonoBehaviour
{
	public ButtonPress quitBtn;
	public ButtonPress okBtn;
	private void Awake()
	{
		this.quitBtn=this.transform.Find("#/quitBtn").GetComponent<ButtonPress>();
		this.okBtn=this.transform.Find("#/okBtn").GetComponent<ButtonPress>();
	}
}
