/*
 * Empty view binding for UISlotItem: it declares no fields, and Awake does nothing.
 */
using UnityEngine;

public class uiUISlotItem : MonoBehaviour
{
	private void Awake()
	{
	}
}
