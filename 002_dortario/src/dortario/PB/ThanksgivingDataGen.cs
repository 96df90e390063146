/*
 * Gives ThanksgivingData a constant save key and sets its starting state in OnCreate.
 */
namespace Dortario.PB {
  /// <summary>
  ///消费数据表
  /// </summary>
  public sealed partial class ThanksgivingData : global::Dortario.Framework.IBaseData {
    #region Messages
    /// <summary>
    ///@label:保存key
    /// </summary>
    public override string GetSaveKey() 
    {
      return $"ThanksgivingData";
    }

    public override void OnCreate()
    {
      // A freshly created record begins at level 1.
      PassInfo.CurrentLevel = 1;
    }

    #endregion

  }
}
