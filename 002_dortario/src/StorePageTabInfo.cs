/// <summary>
/// Pairs a tab's display name with the path of its button icon.
/// </summary>
public struct StorePageTabInfo
{
    public string name;
    public string btnIconPath;

    public StorePageTabInfo(string name, string btnIconPath)
    {
        this.name = name;
        this.btnIconPath = btnIconPath;
    }
}
