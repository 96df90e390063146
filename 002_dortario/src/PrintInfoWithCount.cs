/// <summary>
/// Pairs a print with a count; UniqueId comes from the wrapped print.
/// </summary>
public struct PrintInfoWithCount
{
    public PrintInfo info;
    public int count;

    public int UniqueId => info.UniqueId;

    public PrintInfoWithCount(PrintInfo info, int count)
    {
        this.info = info;
        this.count = count;
    }
}
