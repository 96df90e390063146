// Stand-in for the initializer of Unity Gaming Services that Unity IAP's samples ship: IAPCtrl only holds one.
// The services themselves are not rebuilt, so it initializes nothing.
public class InitializeGamingServices
{
}
