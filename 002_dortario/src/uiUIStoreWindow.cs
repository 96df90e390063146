/*
 * Holds the store window's view references. Awake finds them under this object by fixed child
 * paths, including the two label rows nested under Tags.
 */
using ET;
using UnityEngine;
using UnityEngine.UI;/// <summary>
/// ui cs class
/// ps:该文件由editor工具targetF8自动生成，请勿手动修改
/// </summary>
public class uiUIStoreWindow : MonoBehaviour
{
	public RectTransform PageItems;
	public Image Tags;
	public HorizontalLayoutGroup Labels;
	public HorizontalLayoutGroup SelectedLabels;	private void Awake()
	{
		PageItems = transform.Find("PageItems").GetComponent<RectTransform>();
		Tags = transform.Find("Tags").GetComponent<Image>();
		Labels = transform.Find("Tags/Labels").GetComponent<HorizontalLayoutGroup>();
		SelectedLabels = transform.Find("Tags/SelectedLabels").GetComponent<HorizontalLayoutGroup>();
	}

}
