/// <summary>
/// Predicate taking three integer arguments and returning whether a check passes.
/// </summary>
public delegate bool CheckerFunc(int value1, int value2, int value3);
