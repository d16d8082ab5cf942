/*
 * Turns this object around the world up axis while a finger drags across the screen. The rotate
 * flag of carRotation is turned off when a touch begins and back on when it ends or is canceled.
 */
using UnityEngine;
using UnityEngine.UI;

public class swipe2 : MonoBehaviour {
	
 Vector3 fp;
 Vector3 lp;
 float dragDistance;
 float distance;
 private float totalRotation = 10;
    private float degreesPerSecond = 90;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
    foreach (Touch touch in Input.touches) {
       
         if(touch.phase == TouchPhase.Began){
             fp = touch.position;
		// carRotation must be on the same object, or this line throws.
		carRotation AC = transform.GetComponent<carRotation>();
     AC.rotate = false;
         }
 
          if(touch.phase == TouchPhase.Moved){
             lp = touch.position; 
			  distance = lp.x - fp.x;
			 // Only which side of the start point the finger is on matters, not how far it has
			 // moved. Right of the start turns by minus 90 degrees per second and left by plus; at
			 // 60 frames per second that is 1.5 degrees per frame.
			 if(lp.x > fp.x){
				 float angle = transform.rotation.eulerAngles.y;
				     // Rebuilding the rotation from the yaw alone drops any tilt on the other two
				     // axes.
				     transform.rotation = Quaternion.AngleAxis(angle - (Time.deltaTime * degreesPerSecond), Vector3.up);
                    totalRotation += Time.deltaTime * distance;
				}
				else if(lp.x < fp.x){
					float angle = transform.rotation.eulerAngles.y;
				     transform.rotation = Quaternion.AngleAxis(angle + (Time.deltaTime * degreesPerSecond), Vector3.up);
                    totalRotation += Time.deltaTime * distance;
				}
        }
 
         if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
         carRotation AC = transform.GetComponent<carRotation>();
     AC.rotate = true;
         }


            
	}
	}
}
