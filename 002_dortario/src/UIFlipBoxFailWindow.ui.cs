/*
 * Holds the fail window's view references, looked up by fixed child paths in Awake. A missing node
 * makes Find return null, and GetComponent then throws.
 */
using UnityEngine.UI;
using UnityEngine;
using Spine.Unity;

public class uiUIFlipBoxFailWindow : MonoBehaviour
{
	public GridLayoutGroup Rewards;
	public VideoButton BtnRebirth;
	public RectTransform WatchAdArea;
	public RectTransform UseTicketArea;
	public Button BtnGiveUp;

	private void Awake()
	{
		Rewards = transform.Find("#MainNode/Rewards").GetComponent<GridLayoutGroup>();
		BtnRebirth = transform.Find("#MainNode/BtnRebirth").GetComponent<VideoButton>();
		// Nested under the rebirth button's inner node.
		WatchAdArea = transform.Find("#MainNode/BtnRebirth/#btn/WatchAdArea").GetComponent<RectTransform>();
		UseTicketArea = transform.Find("#MainNode/BtnRebirth/#btn/UseTicketArea").GetComponent<RectTransform>();
		BtnGiveUp = transform.Find("#MainNode/BtnGiveUp").GetComponent<Button>();
	}
}
