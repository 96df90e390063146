/*
 * Binds the attribute row's name and value texts in Awake by their direct child paths.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIPetAttrItem : MonoBehaviour
{
    public MyText AttrName;
	public MyText Value;

    /// <summary> 自动查找所有孩子节点 </summary>
    private void Awake()
    {
        AttrName = transform.Find(@"AttrName").GetComponent<MyText>();
		Value = transform.Find(@"Value").GetComponent<MyText>();
	}
}
