/*
 * Caches the pack list's ScrollRect and its content RectTransform on Awake; the content path
 * passes through a node named '#'.
 */
namespace Dortario
{
	public class uiUINewYearPack : UnityEngine.MonoBehaviour
	{
		public UnityEngine.UI.ScrollRect sclvPackList;
		public UnityEngine.RectTransform tranPackList;
		private void Awake()
		{
			sclvPackList = transform.Find("sclvPackList").GetComponent<UnityEngine.UI.ScrollRect>();
			tranPackList = transform.Find("sclvPackList/#/tranPackList").GetComponent<UnityEngine.RectTransform>();
		}
	}
}
