/// <summary>
/// Base of the controllers (ads, Android, dialogs): one shared instance each.
/// </summary>
public class ControlsBase<T> : Util.Singleton<T> where T : new()
{
}
