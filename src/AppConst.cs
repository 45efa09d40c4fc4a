/// <summary>
/// Game-wide settings.
/// </summary>
public class AppConst
{
    /// <summary>
    /// Weapon prefab names under Prefab/Weapons/, indexed by UserInfo.WeapsonInd.
    /// </summary>
    public static string[] WeaponPath = { "Weapon_1" };

    /// <summary>
    /// The game server's TCP address and port, read by SocketClient.Init.
    /// </summary>
    public static string SocketAddress = "127.0.0.1";
    public static int SocketPort = 8803;
}
