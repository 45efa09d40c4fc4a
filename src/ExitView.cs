/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class ExitView : MonoBehaviour
{

	void Start()
    {
		
	}

	void Update()
    {
		
	}
}
