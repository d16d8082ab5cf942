using UnityEngine;

/// <summary>
/// Orbits the target at 50 degrees per second, always facing it.
/// </summary>
public class HelpTruckCam : MonoBehaviour {
	
	public GameObject Target;
	
	
	
	// Update is called once per frame
	void Update () {
		
		transform.RotateAround (Target.transform.position, Vector3.up, 50 * Time.deltaTime);
		transform.LookAt (Target.transform);
	}
}
