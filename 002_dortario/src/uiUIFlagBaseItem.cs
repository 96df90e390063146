/*
 * Looks up the flag item's background and flag images by child name in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Dortario.PB;

public class uiUIFlagBaseItem : MonoBehaviour
{
    public Image imgBg;
	public Image imgFlag;

    private void Awake()
	{
		imgBg = this.transform.Find("imgBg").GetComponent<Image>();
		imgFlag = this.transform.Find("imgFlag").GetComponent<Image>();
	}
}
