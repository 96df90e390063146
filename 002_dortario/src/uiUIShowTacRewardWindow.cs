/*
 * Finds the reward grid and the confirm button on awake; the window spawns reward items under the
 * grid and closes when the button is pressed.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;


public class uiUIShowTacRewardWindow : MonoBehaviour
{
    public GridLayoutGroup RewardParent;
    public Button ConfirmBtn;
    private void Awake()
    {
        RewardParent = transform.Find("RewardParent").GetComponent<GridLayoutGroup>();
        ConfirmBtn = transform.Find("ConfirmBtn").GetComponent<Button>();
    }
}
