using UnityEngine;

/// <summary>
/// Orbits the target at 40 degrees per second while it is active; it freezes when the target is
/// hidden.
/// </summary>
public class HelpGFlagCam : MonoBehaviour {
	public GameObject Target;
	
	
	
	// Update is called once per frame
	void Update () {

		if (Target.activeSelf){
			transform.RotateAround (Target.transform.position, Vector3.up, 40 * Time.deltaTime);
			transform.LookAt (Target.transform);
		}
	}
}
