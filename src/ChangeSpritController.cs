using UnityEngine;

public class ChangeSpritController : MonoBehaviour
{
	public tk2dSprite GO;

	public HUD Hud;

	public CheckLevelComplete checkLevelComplete;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Copies the tapped sprite's definition onto GO, then counts GO's name toward level
	/// completion.
	/// </summary>
	public void updateSprit()
	{
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			// A hit without a tk2dSprite changes nothing.
			tk2dSprite tk = hit.collider.gameObject.GetComponent<tk2dSprite>();
			if (tk == null)
			{
				return;
			}
			tk2dSpriteDefinition def = tk.CurrentSprite;
			string spriteName = def.name;
			GO.SetSprite(spriteName);
			Hud.onSpriteChange();

			// Checked on every change, so Hud.LevelUpForChangeDresses can be called repeatedly
			// once all six are done; HUD guards against repeats.
			if (checkLevelComplete.LevelUpAfterAllChanges(GO.name))
			{
				Hud.LevelUpForChangeDresses();
			}
		}
	}
}
