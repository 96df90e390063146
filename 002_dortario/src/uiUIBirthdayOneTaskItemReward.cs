// Is UI Prefab

using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Caches a reward slot's clickable Btn along with the Icon and Count inside it, which
/// UIBirthdayOneTaskItemReward fills in.
/// </summary>
public class uiUIBirthdayOneTaskItemReward: MonoBehaviour
{
    public ButtonPress Btn;
	public Image Icon;
	public MyText Count;

    private void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<ButtonPress>();
		Icon = transform.Find("Btn/Icon").GetComponent<Image>();
		Count = transform.Find("Btn/Count").GetComponent<MyText>();
    }
}
