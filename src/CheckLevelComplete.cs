/*
 * Records which of six named items have been changed and reports when all six have been. Each call
 * sets at most one flag. The flags stay on the component and nothing here clears them, so once all
 * six are set, every later call returns true.
 */
using UnityEngine;

public class CheckLevelComplete : MonoBehaviour
{

	private string PrincessDress = "PrincessDress";
	private string PrincessNeckalce = "PrincessNeckalce";
	private string PrincessTiara = "PrincessTiara";
	private string BabyDress = "BabyDress";
	private string BabyToys = "BabyToys";
	private string BabyHairClip = "BabyHairClip";

	private bool pDress = false;
	private bool pNeckalace = false;
	private bool pTiara = false;
	private bool bDress = false;
	private bool bToys = false;
	private bool bHairClip = false;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Names are matched with exact, case-sensitive Equals. A name that matches none of the six
	/// sets no flag but still gets the all-set check. A null name throws.
	/// </summary>
	public bool LevelUpAfterAllChanges(string name)
	{
		bool isLevelComplete = false;
		if (name.Equals(PrincessDress))
		{
			pDress = true;
		}
		else if (name.Equals(PrincessNeckalce))
		{
			pNeckalace = true;
		}
		else if (name.Equals(PrincessTiara))
		{
			pTiara = true;
		}
		else if (name.Equals(BabyDress))
		{
			bDress = true;
		}
		else if (name.Equals(BabyToys))
		{
			bToys = true;
		}
		else if (name.Equals(BabyHairClip))
		{
			bHairClip = true;
		}

		if (pDress && pNeckalace && pTiara && bDress && bToys && bHairClip)
		{
			isLevelComplete = true;
		}
		else
		{
			isLevelComplete = false;
		}
		return isLevelComplete;
	}
}
