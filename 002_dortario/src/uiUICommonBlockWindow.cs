/*
 * Finds the Block image under this object on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUICommonBlockWindow : MonoBehaviour
{
    public Image Block;
    private void Awake()
    {
        Block = transform.Find("Block").GetComponent<Image>();
    }
}
