/*
 * Binds the rank text, the level-cap row and the confirm button by path during Awake. Each
 * level-cap text is bound twice, as its MyText and as its ContentSizeFitter, and the window
 * rebuilds their layouts after setting the text. The two cap values sit one level deeper, under
 * "#levelLimitChange" inside LevelContent.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIPlayerRankUpWindow : MonoBehaviour
{

public MyText rankTxt;
/// <summary>
/// The window casts this group's transform to a RectTransform to rebuild the whole row after the
/// texts change.
/// </summary>
public HorizontalLayoutGroup LevelContent;
public MyText levelLimitTxt_MyText;
public ContentSizeFitter levelLimitTxt_ContentSizeFitter;
public MyText preLvLimitTxt_MyText;
public ContentSizeFitter preLvLimitTxt_ContentSizeFitter;
public MyText nowLvLimitTxt_MyText;
public ContentSizeFitter nowLvLimitTxt_ContentSizeFitter;
public Button ConfirmBtn;

private void Awake()
{
rankTxt = transform.Find("#imgRank/rankTxt").GetComponent<MyText>();
LevelContent = transform.Find("LevelContent").GetComponent<HorizontalLayoutGroup>();
levelLimitTxt_MyText = transform.Find("LevelContent/levelLimitTxt").GetComponent<MyText>();
levelLimitTxt_ContentSizeFitter = transform.Find("LevelContent/levelLimitTxt").GetComponent<ContentSizeFitter>();
preLvLimitTxt_MyText = transform.Find("LevelContent/#levelLimitChange/preLvLimitTxt").GetComponent<MyText>();
preLvLimitTxt_ContentSizeFitter = transform.Find("LevelContent/#levelLimitChange/preLvLimitTxt").GetComponent<ContentSizeFitter>();
nowLvLimitTxt_MyText = transform.Find("LevelContent/#levelLimitChange/nowLvLimitTxt").GetComponent<MyText>();
nowLvLimitTxt_ContentSizeFitter = transform.Find("LevelContent/#levelLimitChange/nowLvLimitTxt").GetComponent<ContentSizeFitter>();
ConfirmBtn = transform.Find("ConfirmBtn").GetComponent<Button>();

}

}
