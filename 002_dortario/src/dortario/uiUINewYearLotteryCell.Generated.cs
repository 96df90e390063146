/*
 * Caches the Image on the child node Icon into the public field Icon on Awake.
 */
namespace Dortario
{
	public class uiUINewYearLotteryCell : UnityEngine.MonoBehaviour
	{
		public UnityEngine.UI.Image Icon;
		private void Awake()
		{
			Icon = transform.Find("Icon").GetComponent<UnityEngine.UI.Image>();
		}
	}
}
