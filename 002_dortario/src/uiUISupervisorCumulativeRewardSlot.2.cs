/*
 * Holds a reward slot's child views. Awake finds them by fixed child names, so the prefab needs
 * direct children named Bg, CharacterIcon, Job, RedotNew and CheckBackground.
 */
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable once CheckNamespace
public class uiUISupervisorCumulativeRewardSlot : MonoBehaviour
{
    public Image Bg;
    
    public ButtonPress CharacterIcon;
    
    public Image Job;
    
    public Image RedotNew;
    
    public Image CheckBackground;

    private void Awake()
    {
        // These lookups replace any values assigned to the public fields in the Inspector.
        this.Bg = this.transform.Find("Bg").GetComponent<Image>();
        this.CharacterIcon = this.transform.Find("CharacterIcon").GetComponent<ButtonPress>();
        this.Job = this.transform.Find("Job").GetComponent<Image>();
        this.RedotNew = this.transform.Find("RedotNew").GetComponent<Image>();
        this.CheckBackground = this.transform.Find("CheckBackground").GetComponent<Image>();
    }
}
