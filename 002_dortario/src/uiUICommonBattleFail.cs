/*
 * Finds the title, description, single button and its label by path on Awake; a renamed node makes
 * Find return null and the GetComponent call throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUICommonBattleFail : MonoBehaviour
{
    public MyText Title;
    public MyText Desc;
    public ButtonPress BtnOne;
    public MyText BtnOneText;
    private void Awake()
    {
        Title = transform.Find("#/#/Title").GetComponent<MyText>();
        Desc = transform.Find("#/Desc").GetComponent<MyText>();
        BtnOne = transform.Find("#/BtnOne").GetComponent<ButtonPress>();
        BtnOneText = transform.Find("#/BtnOne/BtnOneText").GetComponent<MyText>();
    }
}
