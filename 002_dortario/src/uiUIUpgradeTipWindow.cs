/*
 * Binds the tip's icon and text in Awake. The icon's Image and LayoutElement come from the same
 * Icon object, so GetComponent returns null for whichever one is missing.
 */
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class uiUIUpgradeTipWindow : UnityEngine.MonoBehaviour
{
	public UnityEngine.UI.Image Icon_Image;
	public UnityEngine.UI.LayoutElement Icon_LayoutElement;
	public UnityEngine.UI.Text Text;
	private void Awake()
	{
		this.Icon_Image = base.transform.Find("Icon").GetComponent<UnityEngine.UI.Image>();
		this.Icon_LayoutElement = base.transform.Find("Icon").GetComponent<UnityEngine.UI.LayoutElement>();
		this.Text = base.transform.Find("Text").GetComponent<UnityEngine.UI.Text>();
	}
}
