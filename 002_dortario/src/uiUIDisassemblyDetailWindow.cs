/*
 * Binds the close button and the two vertical layout groups that UIDisassemblyDetailWindow fills
 * with rows, resolving paths under '#imgBg' in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIDisassemblyDetailWindow:MonoBehaviour
{
 public ButtonPress btnClose;
public VerticalLayoutGroup TopArea;
public VerticalLayoutGroup BottomArea;
 void Awake(){
 this.btnClose = ( transform.Find("#imgBg/btnClose") ).GetComponent<ButtonPress>();
this.TopArea = ( transform.Find("#imgBg/#Content/TopArea") ).GetComponent<VerticalLayoutGroup>();
this.BottomArea = ( transform.Find("#imgBg/#Content/BottomArea") ).GetComponent<VerticalLayoutGroup>();
 }
}
