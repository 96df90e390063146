/*
 * Binds the title text and the product grid of a store sub-tag item from fixed child paths in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIStoreSubTagItem: MonoBehaviour
{
    public MyText Title;
    public GridLayoutGroup ProductGroup;
    private void Awake()
    {
        this.Title = this.transform.Find("#TopBar/Title").GetComponent<MyText>();
        this.ProductGroup = this.transform.Find("ProductGroup").GetComponent<GridLayoutGroup>();
    }
}
