/*
 * On Awake, finds the child named Content and keeps its Text component for the hint.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiExploreUnlockChestItem : MonoBehaviour
{
    public Text Content;

    private void Awake()
    {
        Content = transform.Find("Content").GetComponent<Text>();
    }
}
