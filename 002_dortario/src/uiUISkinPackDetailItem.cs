/*
 * Finds the pack entry's button, avatar, job icon, new mark and selection background by child path
 * on Awake for UISkinPackDetailItem; each path must exist in the prefab.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

public class uiUISkinPackDetailItem : MonoBehaviour
{
    public Image        ActiveNode;
    public ButtonPress  Background;
    public Image        AvatarIcon;
    public Image        Job;
    public Image        NewMark;
    public Image        CheckBackground;

	void Awake()
	{
        ActiveNode = transform.Find("ActiveNode").GetComponent<Image>();
        Background = transform.Find("Background").GetComponent<ButtonPress>();
        AvatarIcon = transform.Find("Background/AvatarIcon").GetComponent<Image>();
        Job = transform.Find("Background/Job").GetComponent<Image>();
        // Shown for entries the player does not yet own.
        NewMark = transform.Find("Background/NewMark").GetComponent<Image>();
        CheckBackground = transform.Find("Background/CheckBackground").GetComponent<Image>();
    }
}
