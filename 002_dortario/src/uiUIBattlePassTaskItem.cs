/*
 * Binds the parts of one task row (reward icon and count, description, progress text and bar, get
 * and go buttons) by fixed child paths; UIBattlePassTaskItem fills them in.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBattlePassTaskItem : MonoBehaviour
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
       // The bar's parent is #ProgressBg, whose width SetProgressBar in the task item uses as the
       // full length.
       progressBar = transform.Find("#MiddleNode/#ProgressBg/progressBar").GetComponent<Image>();
       btnGet = transform.Find("#RightNode/btnGet").GetComponent<ButtonPress>();
       btnGo = transform.Find("#RightNode/btnGo").GetComponent<ButtonPress>();
    }
}
