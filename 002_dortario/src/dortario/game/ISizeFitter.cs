/*
 * Resizes its own RectTransform to a child's size, clamped between MinSize and MaxSize, then
 * rebuilds an optional parent layout. Each update runs one frame after enabling or after a
 * dimension change, so the child's layout has time to settle.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


namespace Dortario.Game
{
	public class ISizeFitter : MonoBehaviour
	{
		private Vector2 previousChildSize;

		public LayoutGroup layoutGroup;

		private RectTransform layoutGroupRectTransform;

		public RectTransform childRectTransform;

		public Vector2 MaxSize = Vector2.zero;

		public Vector2 MinSize = Vector2.zero;

		private RectTransform rectTransform = null;

		private void Awake()
		{
			if (childRectTransform == null)
			{
				// With no child assigned, the first child is used; an object with no children
				// throws here.
				childRectTransform = transform.GetChild(0) as RectTransform;
			}
			if (layoutGroup != null)
			{
				layoutGroupRectTransform = layoutGroup.transform as RectTransform;
			}
			rectTransform = transform as RectTransform;
		}

		private void OnEnable()
		{
			StartCoroutine(DelayedUpdate());
		}

		private IEnumerator DelayedUpdate()
		{
			yield return null;
			UpdateSizeToFitChild();
		}

		private void OnRectTransformDimensionsChange()
		{
			StartCoroutine(DelayedUpdate());
		}

		private void UpdateSizeToFitChild()
		{
			Vector2 sizeDelta = childRectTransform.sizeDelta;
			LayoutRebuilder.ForceRebuildLayoutImmediate(childRectTransform);
			// Processing continues only when the child size has changed. This check also ends the
			// cycle where setting our own size fires OnRectTransformDimensionsChange again.
			if (!(sizeDelta != previousChildSize))
			{
				return;
			}
			previousChildSize = sizeDelta;
			Vector2 vector = sizeDelta;
			// Both bounds must be set: with MaxSize left at zero, the axis clamps to 0. Example: a
			// child of (300, 50) with Min (100, 40) and Max (250, 200) gives (250, 50).
			vector.x = Mathf.Clamp(vector.x, MinSize.x, MaxSize.x);
			vector.y = Mathf.Clamp(vector.y, MinSize.y, MaxSize.y);
			rectTransform.sizeDelta = vector;
			if (layoutGroupRectTransform != null)
			{
				LayoutRebuilder.ForceRebuildLayoutImmediate(layoutGroupRectTransform);
			}
		}
	}
}
