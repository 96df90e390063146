/*
 * Holds one store page's data record and the sub-page configs added to it, and answers lookups,
 * visibility filtering and red-dot queries over them. Sub-pages stay in insertion order in a list,
 * and duplicates are not rejected, so GetSubPage returns the first match.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Dortario.PB;

public class StorePageConfig
{
    public Data_StorePage page;
    List<StoreSubPageConfig> subPages;

    public StorePageConfig(Data_StorePage p)
    {
        this.page = p;
        this.subPages = new List<StoreSubPageConfig>();
    }

    public void AddSubPage(StoreSubPageConfig subPage)
    {
        this.subPages.Add(subPage);
    }

    /// <summary>
    /// This is a linear scan. A miss logs an error and returns null, so callers must handle null.
    /// </summary>
    public StoreSubPageConfig GetSubPage(StoreSubPageEnum subPage)
    {
        foreach (StoreSubPageConfig subPageCfg in this.subPages)
        {
            if (subPageCfg.subPage.Id == subPage)
            {
                return subPageCfg;
            }
        }

        Debug.LogError(string.Format("Cannot find subPage [{0}] in page [{1}]", subPage, page.Id));
        return null;
    }

    public bool ContainsSubPage(StoreSubPageEnum subPage)
    {
        return subPages.Exists(cfg => cfg.Id == subPage);
    }

    public StoreSubPageConfig[] GetAllSubPages()
    {
        return this.subPages.ToArray();
    }

    /// <summary>
    /// Keeps only the sub-pages that StoreCfgHelper marks as shown, in their list order.
    /// </summary>
    public List<StoreSubPageConfig> GetAllCanShowSubPageCfgs()
    {
        return subPages.Where(cfg => StoreCfgHelper.IsStoreSubPageShow(cfg.subPage.Id)).ToList();
    }

    public bool HasRedDot()
    {
        foreach (StoreSubPageConfig subPageCfg in subPages)
        {
            if (subPageCfg.HasRedDot())
                return true;
        }

        return false;
    }
}
