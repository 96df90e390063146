using UnityEngine;
using UnityEngine.UI;

/*此文件为自动生成，请勿更改*/
public class uiUIGuideUnlockSystemWindow : MonoBehaviour
{
	public Image systemIcon;
	public RectTransform hideNode;
		public ButtonPress maskBtn;
	public RectTransform lightAnim;
	public MyText systemName;
	public MyText systemDesc;
	private void Awake()
	{
		systemIcon = transform.Find("systemIcon").GetComponent<Image>();
		hideNode = transform.Find("hideNode").GetComponent<RectTransform>();
		maskBtn = transform.Find("hideNode/maskBtn").GetComponent<ButtonPress>();
		lightAnim = transform.Find("hideNode/lightAnim").GetComponent<RectTransform>();
		systemName = transform.Find("hideNode/systemName").GetComponent<MyText>();
		systemDesc = transform.Find("hideNode/systemDesc").GetComponent<MyText>();
	}
}
