using UnityEngine;

/// <summary>
/// Base of the views that sit on a scene object.
/// </summary>
public class ViewBase<T> : MonoBehaviour
{
}
