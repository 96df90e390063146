/*
 * Binds the icon image and the count text that UISimpleRewardItem resizes and fills.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;


public class uiUISimpleRewardItem : MonoBehaviour
{
    public Image Icon;
    public MyText Count;
    private void Awake()
    {
        Icon = transform.Find("Icon").GetComponent<Image>();
        Count = transform.Find("Count").GetComponent<MyText>();
    }
}
