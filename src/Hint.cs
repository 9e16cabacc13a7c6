using UnityEngine;

/// <summary>
/// Holds only the tool this hint refers to; no behaviour of its own.
/// </summary>
public class Hint : MonoBehaviour {
	public Constant.TOOLS selectedTool;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
