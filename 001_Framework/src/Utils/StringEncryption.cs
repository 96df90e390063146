using System;

/// <summary>
/// DES text encryption of serialized saves. Every caller passes "no encryption" (isEncryption /
/// isDeserialize false), so no cipher is carried here: a call means a caller asked for it.
/// </summary>
public static class StringEncryption
{
    public static string EncryptDES(string text)
    {
        throw new NotSupportedException("StringEncryption: DES is not carried; pass isEncryption: false.");
    }

    public static string DecryptDES(string text)
    {
        throw new NotSupportedException("StringEncryption: DES is not carried; pass isDeserialize: false.");
    }
}
