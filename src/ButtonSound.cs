/*
 * Plays sound 3 from the shared BGSoundManager whenever this object receives a pointer click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonSound : MonoBehaviour,IPointerClickHandler
{
 
    // Use this for initialization
    void Start () {
		
	}
	
	
    public void OnPointerClick(PointerEventData pdata)
    {
        BGSoundManager.instance.PlaySound(3);
       
    }
}
