using UnityEngine;

public class followthecar : MonoBehaviour
{

	/// <summary>
	/// Set by followcarTrigger when the player crosses first; Update hands it on to GameManager's fail flag.
	/// </summary>
	public bool isCarCrossd;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isCarCrossd) {
			GameManager.instance.islevelfail = true;
		}
	}
}
