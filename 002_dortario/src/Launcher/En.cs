using System;

/// <summary>
/// Byte encodings: the save file's single-key XOR, and the config tables' encryption.
/// </summary>
public static class En
{
    /// <summary>
    /// XORs every byte with the low byte of <paramref name="key"/>, into a new array.
    /// Applying it twice with the same key gives the original bytes back.
    /// </summary>
    public static byte[] EncryptBySingleXoI(int key, byte[] data)
    {
        var result = new byte[data.Length];
        for (int i = 0; i < data.Length; i++)
        {
            result[i] = (byte)(data[i] ^ key);
        }
        return result;
    }

    /// <summary>
    /// The encrypted-table format is not carried: tables ship as plain text with
    /// HwGameConfig.isEncryptExcelData off.
    /// </summary>
    public static byte[] EncryptByXoIs(byte[] data, byte[] keys)
    {
        throw new NotSupportedException("Encrypted config tables are not supported; ship them as plain text with isEncryptExcelData off.");
    }
}
