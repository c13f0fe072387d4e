using UnityEngine;

public class followthecar : MonoBehaviour
{

	/// <summary>
	/// Set by followcarTrigger when the player crosses first, which marks the level as failed.
	/// </summary>
	public bool isCarCrossd;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
