/*
 * View holder for the saving pot tip window: Awake caches the close button and three tip images
 * found under the #Bg child.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIActSavingPotTipWindow : MonoBehaviour
{
	public Button CloseBtn;
	public Image img1;
	public Image img2;
	public Image img3;
	private void Awake()
	{
		CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<Button>();
		img1 = transform.Find("#Bg/img1").GetComponent<Image>();
		img2 = transform.Find("#Bg/img2").GetComponent<Image>();
		img3 = transform.Find("#Bg/img3").GetComponent<Image>();
	}
}
