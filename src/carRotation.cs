using UnityEngine;

/// <summary>
/// Turns the truck on show about world Y on its own. swipe2 on the same object clears rotate while
/// a finger drags.
/// </summary>
public class carRotation : MonoBehaviour {

	public bool rotate = true;
	private float degreesPerSecond = 20;

	void Update () {
		if(rotate)
		{
			transform.RotateAround(transform.position, Vector3.up, degreesPerSecond * Time.deltaTime);
		}
	}
}
