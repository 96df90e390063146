/// <summary>
/// Currency prop that adds nothing to the base detail behaviour.
/// </summary>
public class CurrencyPropDetail : BasePropDetail
{
    
}
