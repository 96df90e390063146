/// <summary>
/// Names the three axes of a Vector3 by index 0, 1 and 2.
/// </summary>
[System.Flags]
public enum Vector3Dimension
{
    X = 0,
    Y = 1,
    Z = 2,
}

