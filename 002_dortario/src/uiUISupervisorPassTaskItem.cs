/*
 * Finds the task row's widgets by path in Awake, grouped under the #RewardNode, #MiddleNode and
 * #RightNode children. A missing path makes the lookup throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorPassTaskItem : MonoBehaviour
{
	public Image rewardIcon;
	public MyText rewardNum;
	public MyText taskDesc;
	public MyText processText;
	public Image progressBar;
	public ButtonPress btnGet;
	public ButtonPress btnGo;

	private void Awake()
	{
		rewardIcon = transform.Find("#RewardNode/rewardIcon").GetComponent<Image>();
		rewardNum = transform.Find("#RewardNode/rewardNum").GetComponent<MyText>();
		taskDesc = transform.Find("#MiddleNode/taskDesc").GetComponent<MyText>();
		processText = transform.Find("#MiddleNode/processText").GetComponent<MyText>();
		// The bar's parent, #ProgressBg, is the mask whose width the task item uses to size this
		// bar.
		progressBar = transform.Find("#MiddleNode/#ProgressBg/progressBar").GetComponent<Image>();
		btnGet = transform.Find("#RightNode/btnGet").GetComponent<ButtonPress>();
		btnGo = transform.Find("#RightNode/btnGo").GetComponent<ButtonPress>();
	}
}
