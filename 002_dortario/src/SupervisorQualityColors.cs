/// <summary>
/// Plain holder of seven color strings: two gradient colors plus attribute title, value and
/// rare-state colors.
/// </summary>
public class SupervisorQualityColors
{
    public string GradientColor1;
    
    public string GradientColor2;
    
    public string AttributeTitleColor;
    
    public string AttributeTitleTextColor;
    
    public string AttributeValueTypeColor;
    
    public string AttributeRareStateTitleColor;
    
    public string AttributeRareStateLineColor;
}
