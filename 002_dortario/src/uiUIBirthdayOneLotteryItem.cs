/*
 * Binds the Icon child's Image when the component awakens.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class uiUIBirthdayOneLotteryItem: MonoBehaviour{
public	Image	Icon	;
private void Awake(){Icon = transform.Find("Icon").GetComponent<Image>(); 
}
}
