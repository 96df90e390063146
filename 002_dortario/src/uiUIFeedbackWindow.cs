/*
 * Binds the feedback window's input field, close button, post button with its scale animation, and
 * character limit text in Awake, all found under the #Bg node. The input field's Image and
 * InputField come from the same node, as do the post button's Button and ButtonScaleAnim.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;


public class uiUIFeedbackWindow : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image InputField_Image;
    public UnityEngine.UI.InputField InputField_InputField;
    public UnityEngine.UI.Button CloseBtn;
    public UnityEngine.UI.Button Post_Button;
    public Dortario.Game.ButtonScaleAnim Post_ButtonScaleAnim;
    public UnityEngine.UI.Text CharacterLimit;
    private void Awake()
    {
				InputField_Image = transform.Find("#Bg/InputField").GetComponent<UnityEngine.UI.Image>();
				InputField_InputField = transform.Find("#Bg/InputField").GetComponent<UnityEngine.UI.InputField>();
				CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<UnityEngine.UI.Button>();
				Post_Button = transform.Find("#Bg/Post").GetComponent<UnityEngine.UI.Button>();
				Post_ButtonScaleAnim = transform.Find("#Bg/Post").GetComponent<Dortario.Game.ButtonScaleAnim>();
				CharacterLimit = transform.Find("#Bg/CharacterLimit").GetComponent<UnityEngine.UI.Text>();
    }
}
