/*
 * When an object tagged DummyAI enters this trigger, it shows TrainCamera if assigned, deactivates
 * its own object and asks for islevelfail to be set 0.2 seconds later.
 */
using UnityEngine;

public class EndPointTrigger : MonoBehaviour {

    public GameObject TrainCamera;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "DummyAI")
        {
            if (TrainCamera)
            {
                TrainCamera.SetActive(true);
            }
            gameObject.SetActive(false);
            Invoke("callLevelfail",0.2f);
        }
    }
    void callLevelfail()
    {
        GameManager.instance.islevelfail = true;
    }
}
