using UnityEngine;

public class followcarTrigger : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider other)
	{
		// An AI car disables this trigger, so the player can no longer fail through it afterwards.
		if (other.gameObject.tag == "AI") {
			gameObject.SetActive (false);
			print ("AIIIIII");
		}
		if (other.gameObject.tag == "Player") {
			Debug.Log ("levelfail");
			// Needs exactly one followthecar in the scene, or this throws.
			FindObjectOfType<followthecar>().isCarCrossd=true;
		}
	}
}
