/*
 * Binds the banner's join button from its JoinBtn child on wake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIPrivilegeBannerItem : MonoBehaviour
{
	public ButtonPress JoinBtn;
	
	void Awake()
	{
		JoinBtn = transform.Find("JoinBtn").GetComponent<ButtonPress>();
	}
}
