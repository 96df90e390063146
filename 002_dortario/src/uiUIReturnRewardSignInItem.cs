/*
 * Binds the sign-in panel's day count text, body grid and footer row from fixed paths in Awake;
 * UIReturnRewardSignInItem parents day items under the grid and the row.
 */
using UnityEngine.UI;

public class uiUIReturnRewardSignInItem : UnityEngine.MonoBehaviour
{
    public MyText DayCountText;
    /// <summary>
    /// Held as layout components, and their transforms serve as parents for the created items.
    /// </summary>
    public GridLayoutGroup BodyArea;
    public HorizontalLayoutGroup FooterArea;
    // Awake is called before the first frame update
    private void Awake()
    {
        this.DayCountText = this.transform.Find("#/#TopArea/DayCountText").GetComponent<MyText>();
        this.BodyArea = this.transform.Find("#/BodyArea").GetComponent<GridLayoutGroup>();
        this.FooterArea = this.transform.Find("#/FooterArea").GetComponent<HorizontalLayoutGroup>();        
    }
}
