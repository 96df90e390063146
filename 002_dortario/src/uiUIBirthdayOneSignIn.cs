// Is UI Prefab

using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Caches the sign-in page's day counter text and its content container, both found under a node
/// literally named "#" inside "#Content".
/// </summary>
public class uiUIBirthdayOneSignIn: MonoBehaviour
{
    public MyText AccumulateDays;
	public RectTransform Content;

    private void Awake()
    {
        AccumulateDays = transform.Find("#Content/#/AccumulateDays").GetComponent<MyText>();
		Content = transform.Find("#Content/#/Content").GetComponent<RectTransform>();
    }
}
