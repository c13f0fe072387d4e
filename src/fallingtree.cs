/*
 * While isFall is set, each frame turns off kinematic mode on Tree's Rigidbody so physics takes
 * over and it falls.
 */
using UnityEngine;

public class fallingtree : MonoBehaviour
{

		public GameObject Tree;
		private int randomRotatex;
		private int randomRotatey;
		public bool isFall;
		public bool isleft;

		void Start ()
		{
				int side = Random.Range (1, 5);
				randomRotatex = -90;
        
		}

		// Update is called once per frame
		void  Update ()
		{
				if (isFall) {
						Tree.GetComponent<Rigidbody>().isKinematic = false;
				}
		}

		void  fallTree ()
		{

		}
}
