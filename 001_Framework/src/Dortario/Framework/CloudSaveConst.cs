/*
 * Shared string constants for the cloud-save key, the temporary-data keys and a default value.
 */
namespace Dortario.Framework
{
    public static class CloudSaveConst
    {
        public const string CloudSaveKey = "CloudSaveKey";
        public const string TempDataKey = "TempDataKey";
        public const string TempDataJsonValue = "TempDataJsonValue";
        public const string defaultValue = "Test";
    }
}
