namespace Dortario.Framework
{
    /// <summary>
    /// An abstract class despite its name. Subclasses need a public parameterless constructor so
    /// DataSaveCtrl can create defaults.
    /// </summary>
    public abstract class IBaseData
    {
        /// <summary>
        /// 初始化无存档生成数据时,用于制定默认数据，对于全新游戏的玩家清档的测试很重要
        /// </summary>
        public abstract void OnCreate();

        /// <summary>
        /// 此数据的存档时的Key
        /// </summary>
        /// <returns></returns>
        public abstract string GetSaveKey();

        /// <summary>
        /// 序列化前的准备
        /// </summary>
        public virtual void OnSerialize()
        {
        }

        /// <summary>
        /// 读取存档时，可能会有旧版本的数据需要更新
        /// 所以加载出来时一定会调用此方法
        /// </summary>
        public virtual void OnDeserialize()
        {
        }
    }
}
