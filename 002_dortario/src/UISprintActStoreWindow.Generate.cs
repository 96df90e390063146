/*
 * Ties the store window to its generated widget holder and its window config entry.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

[UIWindowConfigBinding(157)]
public partial class UISprintActStoreWindow
{
     [UIViewBinding]
	private uiUISprintActStoreWindow ui;
}
