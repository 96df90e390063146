/*
 * Binds the close button, the skeleton and two level texts during Awake. The level texts are found
 * under the skeleton's "#node1" and "#node2" children.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class uiUIPlayerLevelUpWindow : MonoBehaviour
{

public Button btnClose;
public SkeletonGraphic spine;
public MyText preLevelTxt;
public MyText nowLevelTxt;

private void Awake()
{
btnClose = transform.Find("btnClose").GetComponent<Button>();
spine = transform.Find("spine").GetComponent<SkeletonGraphic>();
preLevelTxt = transform.Find("spine/#node1/preLevelTxt").GetComponent<MyText>();
nowLevelTxt = transform.Find("spine/#node2/nowLevelTxt").GetComponent<MyText>();

}

}
