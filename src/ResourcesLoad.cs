using UnityEngine;

/// <summary>
/// Loads assets from the Resources folders.
/// </summary>
public class ResourcesLoad
{
    public static T Load<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }
}
