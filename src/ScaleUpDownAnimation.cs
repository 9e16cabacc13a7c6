using UnityEngine;

/// <summary>
/// While enabled, pulses the object's scale up and down about the scale it had when it started
/// (the next button once a level is complete).
/// </summary>
public class ScaleUpDownAnimation : MonoBehaviour
{
	public float scaleAmount = 0.1f;
	public float speed = 8f;
	protected Vector3 orignalScale;
	private float elapsed;

	void Start ()
	{
		orignalScale = transform.localScale;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		transform.localScale = orignalScale * (1f + scaleAmount * (float)System.Math.Sin(elapsed * speed));
	}
}
