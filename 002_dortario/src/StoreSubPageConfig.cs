/*
 * Holds one sub-page's data record and its products, keyed by product enum. It provides lookups
 * and a red-dot check that depends on the sub-page's system being unlocked.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Dortario.PB;

public class StoreSubPageConfig
{
    public Data_StoreSubPage subPage;
    private Dictionary<StoreProductEnum, StoreProductCfg> products;

    public StoreSubPageEnum Id => subPage.Id;

    public StoreSubPageConfig(Data_StoreSubPage p)
    {
        this.subPage = p;
        this.products = new Dictionary<StoreProductEnum, StoreProductCfg>();
    }

    public void AddProduct(StoreProductCfg p)
    {
        // Reading ProductKey here resolves the pay tag. A later product with the same key replaces
        // the earlier one.
        products[p.ProductKey] = p;
    }

    public StoreProductCfg GetProductByID(StoreProductEnum product)
    {
        if(products.TryGetValue(product, out StoreProductCfg cfg))
        {
            return cfg;
        }

        Debug.LogError(string.Format("Cannot find product [{0}] in subPage [{1}]", product, subPage.Id));
        return null;
    }

    public StoreProductCfg[] GetAllProducts()
    {
        return products.Values.ToArray();
    }

    public bool HasRedDot()
    {
        // A locked sub-page never shows a red dot, whatever its products report.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(subPage.systemOpenID))
        {
            return false;
        }

        foreach (var productPair in products)
        {
            if (productPair.Value.HasRedDot())
                return true;
        }

        return false;
    }
}
