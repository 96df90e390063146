/*
 * Looks up the slot's background, clickable icon, job icon, "new" dot and check highlight by
 * relative path in Awake, and caches each component.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class uiUISupervisorCumulativeRewardSlot : MonoBehaviour
{
    private void Awake()
    {
		Bg = transform.Find("Bg").GetComponent<Image>();

		var tempCharacterIcon = transform.Find("CharacterIcon");
		CharacterIcon = tempCharacterIcon.GetComponent<ButtonPress>();

		Job = transform.Find("Job").GetComponent<Image>();

		var tempRedotNew = transform.Find("RedotNew");
		RedotNew = tempRedotNew.GetComponent<Image>();

		// The check highlight sits under _CheckShadow, not directly under the root.
		var tempCheckBackground = transform.Find("_CheckShadow/CheckBackground");
		CheckBackground = tempCheckBackground.GetComponent<Image>();

    }
}
