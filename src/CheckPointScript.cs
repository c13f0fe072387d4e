using UnityEngine;

public class CheckPointScript : MonoBehaviour {

    public int TargetCheckPoint;
    public int ChechpointValue;
    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        // Exact equality, so a value that steps past TargetCheckPoint won't complete the level.
        if(ChechpointValue==TargetCheckPoint)
        {
            GameManager.instance.isLevelcomple = true;
        }

    }
}
