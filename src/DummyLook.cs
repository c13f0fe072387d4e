using UnityEngine;

public class DummyLook : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Set every frame so the object always faces world +Z, whatever its parent's rotation.
        transform.forward = Vector3.forward;
	}
}
