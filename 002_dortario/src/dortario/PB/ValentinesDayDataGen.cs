/*
 * Gives ValentinesDayData a constant save key, and its OnCreate changes nothing.
 */
namespace Dortario.PB {
  /// <summary>
  /// 情人节活动
  /// </summary>
  public sealed partial class ValentinesDayData : global::Dortario.Framework.IBaseData {
    #region Messages
    /// <summary>
    /// @label:保存key
    /// </summary>
    public override string GetSaveKey() 
    {
      // The key is the same for every instance, since nothing is interpolated into the string.
      return $"ValentinesDayData";
    }

    public override void OnCreate() {
    }

    #endregion

  }
}
