/*
 * Binds the tip message node's text and its max-width component, which are on the same "msg" node.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable
public class uiUITipWindow:MonoBehaviour
{
    public  Text  msg_Text;
	public  TextSetMaxWidth  msg_TextSetMaxWidth;
	private void Awake()
	{
		msg_Text  = transform.Find("msg").GetComponent<Text>();
		msg_TextSetMaxWidth  = transform.Find("msg").GetComponent<TextSetMaxWidth>();
			}
}
