/*
 * Moves this camera toward Target1 at 60 units per second once HelpAutoTruck sets Aproach1. On
 * arrival it switches to GflagCam, and five seconds later it turns around and heads for Target2.
 * Two seconds after reaching Target2 it enables SmoothCam and the arrow menu. The menu's OK
 * handler plays a horn and starts the truck.
 */
using UnityEngine;
using System.Collections;

public class HelpRunCam : MonoBehaviour {

	public GameObject Target1;
	public GameObject Target2;
	public bool Aproach1;
	public bool Aproach2;

	public Camera GflagCam;
	public Camera HelpRun1Cam;
	public Camera SmoothCam;

	public Canvas ArowMenu;
	

	void Start () {


		}

		
	
	
	// Update is called once per frame
	void Update () {


		if (Aproach1) {
			transform.position = Vector3.MoveTowards (transform.position, Target1.transform.position, 60f * Time.deltaTime);
		} else if (Aproach2) {
				transform.position = Vector3.MoveTowards (transform.position, Target2.transform.position, 60f * Time.deltaTime);
		}

		// Exact equality works here because MoveTowards lands exactly on the target once it is
		// within one step.
		if (transform.position == Target1.transform.position && Aproach1) {
						Aproach1 = false;
						HelpRun1Cam.enabled = false;
						SmoothCam.enabled = false;
						GflagCam.enabled = true;
						StartCoroutine (RunToLast ());
		}
		if (transform.position == Target2.transform.position && Aproach2) {
			Aproach2 = false;
			StartCoroutine (Wautt ());
				}
	}

	IEnumerator RunToLast(){

		yield return new WaitForSeconds (5);
		// Sets a fixed world yaw of 180 degrees, whatever the rotation was before.
		transform.rotation = Quaternion.Euler (0f, 180f, 0f);
		GflagCam.enabled = false;
		SmoothCam.enabled = false;
		HelpRun1Cam.enabled = true;
		Aproach2 = true;

	}

	IEnumerator Wautt(){
		
		yield return new WaitForSeconds (2);
		HelpRun1Cam.enabled = false;
		SmoothCam.enabled = true;
		ArowMenu.enabled = true;

	}

	public void OkClickArrow(){
		int current = PlayerPrefs.GetInt("sound2");
		if(current != 1){
			GameObject snd = GameObject.Find("forSound");
			BGSound SFX = snd.GetComponent<BGSound>();
			SFX.playStartHornSound();
		}
		ArowMenu.enabled = false;

		// Expects an object named "7" carrying HelpAutoTruck; setting RunCarCheck there starts
		// that truck's steering and drive.
		GameObject truck = GameObject.Find ("7");
		HelpAutoTruck autoTruck = truck.GetComponent<HelpAutoTruck> ();
		autoTruck.RunCarCheck = true;

	}
}
