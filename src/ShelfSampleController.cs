/*
 * Switches a shelf between six item groups: princess dresses, tiaras and necklaces, and baby
 * dresses, hair clips and toys. Each public show method hides all six groups first, then activates
 * its own, so exactly one group is visible afterward.
 */
using UnityEngine;

public class ShelfSampleController : MonoBehaviour
{
	public GameObject princesDresses;
	public GameObject princesTiaras;
	public GameObject princesNeclases;

	public GameObject babyDresses;
	public GameObject babyHairClipes;
	public GameObject babyToyes;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// All six fields must be assigned; an unassigned one throws here and leaves the groups after
	/// it unchanged.
	/// </summary>
	void HideAll()
	{
		princesDresses.SetActive(false);
		princesTiaras.SetActive(false);
		princesNeclases.SetActive(false);

		babyDresses.SetActive(false);
		babyHairClipes.SetActive(false);
		babyToyes.SetActive(false);
	}

	public void showPrincessDress()
	{
		HideAll();
		princesDresses.SetActive(true);
	}

	public void showPrincessTiara()
	{
		HideAll();
		princesTiaras.SetActive(true);
	}

	public void showPrincessNeclas()
	{
		HideAll();
		princesNeclases.SetActive(true);
	}

	public void showBabyDress()
	{
		HideAll();
		babyDresses.SetActive(true);
	}

	public void showBabyHairClip()
	{
		HideAll();
		babyHairClipes.SetActive(true);
	}

	public void showBabyToys()
	{
		HideAll();
		babyToyes.SetActive(true);
	}
}
