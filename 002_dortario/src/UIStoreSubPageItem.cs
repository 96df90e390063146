/*
 * Store sub-page element that holds the product items shown in it.
 */
using UnityEngine;
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;

public class UIStoreSubPageItem : UIStoreElementItem
{
    protected List<UIStoreProductItem> productItems = new List<UIStoreProductItem>();
}
