using UnityEngine;

/// <summary>
/// Empty component; it has no effect beyond being attached.
/// </summary>
public class GamePlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider collider) {
		
	}
}
