using UnityEngine;

/// <summary>
/// Holds no behaviour.
/// </summary>
public class Controls : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	    
	}
}
