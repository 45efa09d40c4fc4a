using UnityEngine;

/// <summary>
/// No state or behaviour; both Unity callbacks are empty.
/// </summary>
public class StatisticModels : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
