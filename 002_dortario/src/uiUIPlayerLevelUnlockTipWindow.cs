/*
 * Binds the description text and close button under "#Bg" during Awake.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIPlayerLevelUnlockTipWindow : MonoBehaviour
{

public MyText Desc;
public Button CloseBtn;

private void Awake()
{
Desc = transform.Find("#Bg/Desc").GetComponent<MyText>();
CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<Button>();

}

}
