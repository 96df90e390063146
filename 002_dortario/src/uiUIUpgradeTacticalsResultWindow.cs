/*
 * Binds the result window's grid content, the parent for created result items, and its confirm
 * button in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class uiUIUpgradeTacticalsResultWindow : UnityEngine.MonoBehaviour
{
	public UnityEngine.UI.GridLayoutGroup Content;
	public UnityEngine.UI.Button ConfirmBtn;
	private void Awake()
	{
		this.Content = base.transform.Find("#/#/Content").GetComponent<UnityEngine.UI.GridLayoutGroup>();
		this.ConfirmBtn = base.transform.Find("ConfirmBtn").GetComponent<UnityEngine.UI.Button>();
	}
}
