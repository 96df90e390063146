/*
 * Describes one store product by its pay tag. It resolves the product enum from the tag on first
 * use, then the base data record from that enum, through StoreCfgHelper.
 */
using Dortario.Framework;
using Dortario.PB;

public class StoreProductCfg
{
    /// <summary>
    /// The first string of a data row is used as the pay tag, and an empty array throws.
    /// </summary>
    public StoreProductCfg(string[] dataStrs): this(dataStrs[0].ParseString())
    { }

    public StoreProductCfg(string payTag)
    {
        this.payTag = payTag;
    }

    public StoreProductCfg()
    { }

    public string payTag;

    private StoreProductEnum _productKey;
    public StoreProductEnum ProductKey
    {
        get
        {
            // The value none doubles as the not-yet-resolved marker, so a tag that resolves to
            // none is looked up again on every read.
            if (_productKey == StoreProductEnum.none)
            {
                _productKey = StoreCfgHelper.GetProductEnumByPaytag(payTag);
            }
            return _productKey;
        }
    }

    Data_StoreBase _base;
    public Data_StoreBase Base
    {
        get
        {
            if (_base == null)
            {
                _base = StoreCfgHelper.GetProductBaseCfg(ProductKey);
            }
            return _base;
        }
    }

    public bool HasRedDot()
    {
        return StoreCfgHelper.HasRedDot(this);
    }
}
