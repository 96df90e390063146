/*
 * Empty view binding for the prop group; Awake looks nothing up.
 */
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.UI;


namespace Dortario.Framework
{
	public partial class uiUIStorePropGroupItem: MonoBehaviour
	{
		

		private void Awake()
		{
			
		}
	}
}
