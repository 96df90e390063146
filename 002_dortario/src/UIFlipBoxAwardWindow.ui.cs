/*
 * Holds the award window's view references, found by fixed child paths when the component wakes. A
 * renamed or moved node makes Find return null, and the GetComponent call then throws.
 */
using UnityEngine.UI;
using UnityEngine;
using Spine.Unity;

public class uiUIFlipBoxAwardWindow : MonoBehaviour
{
	public GridLayoutGroup Rewards;
	public VideoButton BtnGetDouble;
	public RectTransform WatchAdArea;
	public RectTransform UseTicketArea;
	public Button BtnGetReward;
	public ButtonPress OkBtn;

	private void Awake()
	{
		Rewards = transform.Find("#MainNode/Rewards").GetComponent<GridLayoutGroup>();
		BtnGetDouble = transform.Find("#MainNode/BtnGetDouble").GetComponent<VideoButton>();
		// Both areas sit inside the double button's own inner node.
		WatchAdArea = transform.Find("#MainNode/BtnGetDouble/#btn/WatchAdArea").GetComponent<RectTransform>();
		UseTicketArea = transform.Find("#MainNode/BtnGetDouble/#btn/UseTicketArea").GetComponent<RectTransform>();
		BtnGetReward = transform.Find("#MainNode/BtnGetReward").GetComponent<Button>();
		OkBtn = transform.Find("#MainNode/OkBtn").GetComponent<ButtonPress>();
	}
}
