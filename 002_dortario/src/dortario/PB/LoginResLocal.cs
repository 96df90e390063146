// Hand-written part of the generated LoginRes (LoginMessages.cs); kept apart from
// MessagePartials.cs because it reads the running game's controllers.
namespace Dortario.PB {

  public sealed partial class LoginRes {
    /// <summary>The answer used instead of the login route when no server is asked (T3 or
    /// stand-alone in the editor): a success that keeps the current T3 state.</summary>
    public static LoginRes CreateLocalData() => new LoginRes {
      Code = global::Dortario.Framework.WebResponseCode.Success,
      Time = GameEntity.DateTimeServer.TimeStamp,
      Data = new LoginResData { IsT3 = GameEntity.T3Region.IsT3 },
    };
  }

}
