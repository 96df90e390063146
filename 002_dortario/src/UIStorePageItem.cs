/*
 * Store page element that holds the list of child elements it manages.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Spine.Unity;

public class UIStorePageItem : UIStoreElementItem
{
    protected List<UIStoreElementItem> allElements = new List<UIStoreElementItem>();
}
