/*
 * Binds the pet pack entry's children by relative path when the component wakes: the prop group
 * row, the value ratio text, and the buy button with its price text.
 */
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.UI;


namespace Dortario.Framework
{
	public partial class uiUIStorePetPackItem: MonoBehaviour
	{
		public UnityEngine.UI.HorizontalLayoutGroup UIStorePropGroupItem;
		public MyText ValueRatio;
		public ButtonPress Btn;
		public MyText Price;

		private void Awake()
		{
			UIStorePropGroupItem = transform.Find("UIStorePropGroupItem#").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
		ValueRatio = transform.Find("#/ValueRatio").GetComponent<MyText>();
		Btn = transform.Find("Btn").GetComponent<ButtonPress>();
		Price = transform.Find("Btn/Price").GetComponent<MyText>();
		}
	}
}
