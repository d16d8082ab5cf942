/*
 * Each frame, circles Target at 20 degrees per second while facing it.
 */
using UnityEngine;

public class HelpGateCam : MonoBehaviour {
	public GameObject Target;



	void Update () {
		
		transform.RotateAround (Target.transform.position, Vector3.up, 20 * Time.deltaTime);
		transform.LookAt (Target.transform);

	}
}
