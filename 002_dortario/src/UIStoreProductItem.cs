/*
 * Store element bound to one product, which only subclasses can set.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.PB;

public class UIStoreProductItem : UIStoreElementItem
{
    public StoreProductEnum Product { get; protected set; }
}
