using UnityEngine;

public class Carpatrol : MonoBehaviour {

    public Vector3 Target;

    public Transform Pos2;
    public float Speed = 1;
	// Use this for initialization
	void Start () {
        // Target is read only once, so later moves of Pos2 are ignored.
        Target = Pos2.transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        // The object keeps its own height, so it moves only horizontally.
        Vector3 target = new Vector3(Target.x, this.transform.position.y, Target.z);
        this.transform.position = Vector3.MoveTowards(this.transform.position, target, Time.deltaTime * Speed);
	}
}
