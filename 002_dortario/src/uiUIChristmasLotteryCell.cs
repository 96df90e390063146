using UnityEngine;
using UnityEngine.UI;
#if KINGIDIOM_JUMP
#elif KINGIDIOM
#elif MODEL_BALL
#elif LINK
#elif SORT
#endif

public class uiUIChristmasLotteryCell : MonoBehaviour{
    public Image Icon;
    private void Awake ()
	{
		this.Icon = this.transform.Find("Icon").GetComponent<Image>();
	}
}
