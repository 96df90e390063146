/*
 * Declares the generated widget holder that the tab item's logic reads through ui.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public partial class UISprintActStoreTabItem
{
     [UIViewBinding]
	private uiUISprintActStoreTabItem ui;
}
