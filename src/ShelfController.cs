using UnityEngine;

/// <summary>
/// Has no behaviour; AnimateShelfItems does nothing.
/// </summary>
public class ShelfController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	    
	}

	public void AnimateShelfItems()
    {
    }
	
}
