/*
 * Binds the icon, count text and add button by child name during Awake. A missing child makes
 * GetComponent throw there.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIPetPropItem : MonoBehaviour
{

public Image PropIcon;
public MyText PropCount;
public Button AddPropBtn;

private void Awake()
{
PropIcon = transform.Find("PropIcon").GetComponent<Image>();
PropCount = transform.Find("PropCount").GetComponent<MyText>();
AddPropBtn = transform.Find("AddPropBtn").GetComponent<Button>();

}

}
