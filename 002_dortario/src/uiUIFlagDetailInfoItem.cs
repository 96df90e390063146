/*
 * Empty view binding for the flag detail info item; it holds no references.
 */
using UnityEngine;

public class uiUIFlagDetailInfoItem : MonoBehaviour
{
	private void Awake()
	{
	}
}
