namespace Dortario.Framework
{
    /// <summary>
    /// A loader of one asset bundle that an asset entry holds until the entry is released.
    /// </summary>
    public interface ILOADER_FOR_AB
    {
    }

    /// <summary>
    /// What a bundle pack lists about one of its assets.
    /// </summary>
    public class AssetBundlePackInfo
    {
        public class AssetInfo
        {
        }
    }

    public partial class AssetsCenterCache
    {
        /// <summary>
        /// The cache holds no entry of its own here, so it may always go.
        /// </summary>
        public bool IsReleaseable()
        {
            return true;
        }
    }
}
