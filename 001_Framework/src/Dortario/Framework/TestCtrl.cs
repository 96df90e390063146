/*
 * Holds an Inspector-set test switch that other code reads or changes through IsTest.
 */
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Framework
{
	/// <summary>
	/// 测试相关
	/// </summary>
	public class TestCtrl:BaseCtrl
	{
		[SerializeField]
		[Tooltip("是否开启测试")]
		private bool isTest;

		public bool IsTest
		{
			get { return isTest; }
			set { isTest = value; }
		}
	}
}
