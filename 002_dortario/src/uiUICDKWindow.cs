/*
 * View holder for the redeem-code window that resolves each widget by path under #Bg on Awake. The
 * input field and its background image are both taken from the same InputArea object.
 */
using ET;
using UnityEngine;
using UnityEngine.UI;

public class uiUICDKWindow : MonoBehaviour
{
	public Button     CloseBtn;
	public Image      InputArea_Image;
	public InputField InputArea_InputField;
	public Text       inputText;
	public MyText     placeholder;
	public ButtonPress BtnSure;
	private void Awake()
	{
		CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<Button>();
		InputArea_Image = transform.Find("#Bg/InputArea").GetComponent<Image>();
		InputArea_InputField = transform.Find("#Bg/InputArea").GetComponent<InputField>();
		inputText = transform.Find("#Bg/InputArea/inputText").GetComponent<Text>();
		placeholder = transform.Find("#Bg/InputArea/placeholder").GetComponent<MyText>();
		BtnSure = transform.Find("#Bg/BtnSure").GetComponent<ButtonPress>();
	}
}
