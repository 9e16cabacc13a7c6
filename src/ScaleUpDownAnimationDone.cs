using UnityEngine;

/// <summary>
/// The same pulse for a tool's tick; ToolInfo puts the original scale back before disabling it.
/// </summary>
public class ScaleUpDownAnimationDone : ScaleUpDownAnimation
{
	public void SetOrignalScale ()
	{
		transform.localScale = orignalScale;
	}
}
