// =============================================================================
/// @file        AudioCfgData
/// @brief       声音cfg表数据
// =============================================================================

//==============================================================================

namespace Dortario.Framework
{
    /// <summary>
    /// Plain data holder whose constructor is the only place that applies a rule to the values; the
    /// public fields can still be reassigned afterwards without that clamp.
    /// </summary>
    public class AudioCfgData
    {
        //声音标识，缓存中不能有相同的
        public int id;
        //最大播放声音数量
        public int maxCount;
        //声音相对路径
        public string resPath;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="id">保持缓存中的唯一</param>
        /// <param name="maxCount">保证大于等于1</param>
        /// <param name="resPath"></param>
        public AudioCfgData(int id, int maxCount, string resPath)
        {
            this.id = id;
            // Clamps the count to at least one, so 0 or -3 become 1 while 4 stays 4.
            this.maxCount = System.Math.Max(1, maxCount);
            this.resPath = resPath;
        }
    }
}
