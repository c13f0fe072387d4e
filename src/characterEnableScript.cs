/*
 * On Awake, deactivates all six objects, then shows one of each of three pairs, each pair chosen
 * by its own roll.
 */
using UnityEngine;

public class characterEnableScript : MonoBehaviour
{
	public GameObject char1One;
	public GameObject char1two;
	public GameObject char2One;
	public GameObject char2two;
	public GameObject char3One;
	public GameObject char3Two;

	// Use this for initialization
	void Awake ()
	{
		char1One.SetActive (false);
		char1two.SetActive (false);
		
		char2One.SetActive (false);
		char2two.SetActive (false);
		
		char3One.SetActive (false);
		char3Two.SetActive (false);

		// Integer Random.Range excludes the upper bound, giving 1 to 4; 1 or 2 shows the first, an
		// even split.
		if (Random.Range (1, 5) < 3) {
			char1One.SetActive (true);
			
		} else {
			char1two.SetActive (true);
		}


		if (Random.Range (1, 5) < 3) {
			char2One.SetActive (true);
		} else {
			char2two.SetActive (true);
		}

		if (Random.Range (1, 5) < 3) {
			char3One.SetActive (true);
		} else {
			char3Two.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
