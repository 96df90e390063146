/*
 * Binds the saving-pot item in Awake: a plain Button, its red dot and a full-state image.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;
public class uiUIActSavingPotItem : MonoBehaviour
{
	public Button Btn;
	public RedDoter RedDot;
	public Image imgIsFull;
	void Awake()
	{
		Btn = transform.Find("Btn").GetComponent<Button>();
		RedDot = transform.Find("Btn/RedDot").GetComponent<RedDoter>();
		imgIsFull = transform.Find("Btn/imgIsFull").GetComponent<Image>();
	}
}
