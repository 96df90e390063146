using System.IO;

/// <summary>
/// File helpers.
/// </summary>
public static class FileUtils
{
    /// <summary>Writes the text as UTF-8, creating the folder when missing and replacing any old file.</summary>
    public static void WriteString(string path, string text)
    {
        var dir = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
        File.WriteAllText(path, text);
    }
}
