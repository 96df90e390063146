/// <summary>
/// Log levels as single-bit flags that can be combined; ALL sets every low bit.
/// </summary>
public enum E_LogLevel
{
    NONE = 0,
    DEBUG = 1,
    INFO = 2,
    WARNING = 4,
    ERROR = 8,
    EXCEPTION = 16,
    CRITICAL = 32,
    ASSERT = 64,
    ALL = 255,
}
