/*
 * Looks up, in Awake, the attribute group container and the player-data button, which both sit
 * under "#bg".
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIExplorePlayerBattleAttrsItem : MonoBehaviour
{
    public RectTransform AttrGroup;
    public ButtonPress PlayerDataBtn;

    private void Awake()
    {
        AttrGroup = transform.Find("#bg/AttrGroup").GetComponent<RectTransform>();
        PlayerDataBtn = transform.Find("#bg/PlayerDataBtn").GetComponent<ButtonPress>();
    }
}
