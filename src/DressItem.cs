/*
 * Raycasts from the mouse position. When the hit object has a tk2dSprite whose object name equals
 * one of six listed names, it sets the tagged dress sprite to that same name. updateSprit and the
 * changeSprite coroutine do the same work; the coroutine then yields a zero-second wait before
 * ending.
 */
using UnityEngine;
using System.Collections;

public class DressItem : MonoBehaviour
{

	public tk2dSprite PrincessDress;

	/// <summary>
	/// Each entry is used twice: as the clicked object's name to match and as the sprite name to
	/// apply.
	/// </summary>
	private string[] spriteName = new string[]{"PrinceDress01", "PrinceDress02", "PrinceDress03", "PrinceDress04", "PrinceDress05", "PrinceDress06"};

	// Use this for initialization
	void Start ()
	{
		// Looks up the target by tag at start, replacing any value set in the inspector. If no
		// object has this tag, the GetComponent call on null throws.
		PrincessDress = GameObject.FindGameObjectWithTag("PrincessDress").GetComponent<tk2dSprite>(); 
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void updateSprit()
	{
		RaycastHit hit;
		// A miss, a hit with no tk2dSprite, or a hit whose name is not in the list leaves the
		// dress unchanged.
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			tk2dSprite tk = hit.collider.gameObject.GetComponent<tk2dSprite>();
			if (tk == null)
			{
				return;
			}
			Debug.Log("tk.name = " + tk.name);
			if (tk.name.Equals(spriteName[0]))
			{
				PrincessDress.SetSprite(spriteName[0]);
			}
			else if (tk.name.Equals(spriteName[1]))
			{
				PrincessDress.SetSprite(spriteName[1]);
			}
			else if (tk.name.Equals(spriteName[2]))
			{
				PrincessDress.SetSprite(spriteName[2]);
			}
			else if (tk.name.Equals(spriteName[3]))
			{
				PrincessDress.SetSprite(spriteName[3]);
			}
			else if (tk.name.Equals(spriteName[4]))
			{
				PrincessDress.SetSprite(spriteName[4]);
			}
			else if (tk.name.Equals(spriteName[5]))
			{
				PrincessDress.SetSprite(spriteName[5]);
			}
		}
	}

	IEnumerator changeSprite()
	{
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			tk2dSprite tk = hit.collider.gameObject.GetComponent<tk2dSprite>();
			if (tk == null)
			{
				yield break;
			}
			Debug.Log("tk.name = " + tk.name);
			if (tk.name.Equals(spriteName[0]))
			{
				PrincessDress.SetSprite(spriteName[0]);
			}
			else if (tk.name.Equals(spriteName[1]))
			{
				PrincessDress.SetSprite(spriteName[1]);
			}
			else if (tk.name.Equals(spriteName[2]))
			{
				PrincessDress.SetSprite(spriteName[2]);
			}
			else if (tk.name.Equals(spriteName[3]))
			{
				PrincessDress.SetSprite(spriteName[3]);
			}
			else if (tk.name.Equals(spriteName[4]))
			{
				PrincessDress.SetSprite(spriteName[4]);
			}
			else if (tk.name.Equals(spriteName[5]))
			{
				PrincessDress.SetSprite(spriteName[5]);
			}
		}
		yield return new WaitForSeconds(0f);
	}
}
