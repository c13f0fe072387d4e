/*
 * Each click on the object alternates between sound 4 and sound 5 of BGSoundManager, tracked by a
 * toggled open flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class dooropencloseSound : MonoBehaviour, IPointerClickHandler
{
	private bool isopen;
	// Use this for initialization
	void Start ()
	{
	
	}

	public void OnPointerClick (PointerEventData pdata)
	{
		if (!isopen) {
			BGSoundManager.instance.PlaySound (4);
			isopen = true;
		} else {
			BGSoundManager.instance.PlaySound (5);
			isopen = false;
		}
	}
}
