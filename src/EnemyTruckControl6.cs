/*
 * Drives one computer-controlled truck in a flag race. It steers toward whatever the flag
 * situation calls for and keeps its rear wheels at a capped speed. Start finds wheel colliders,
 * markers and launch points by absolute scene paths, then starts three coroutines: a 10-second
 * rocket sensor, a 1-second stuck check and a 15-second timer that arms the game reset.
 * FixedUpdate steers and powers the truck each physics step, while trigger and collision events
 * move the flag marker between this truck, the player and the other enemy trucks. Which truck's
 * flag1 is active is the shared state that steering, resets, scoring and flag swaps all read, and
 * RunCarCheck lets a reset pause driving.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyTruckControl6 : MonoBehaviour 
{
	
	public float speed;
	private float currentSpeed1;
	private float currentsteer1;
	/// <summary>
	/// Motor torque put on each rear wheel by RunCar while speed is at or below topSpeed.
	/// </summary>
	public float maxTroque=10f;
	public float revMaxTroque=7f;
	/// <summary>
	/// Compared with speed, which is velocity magnitude times 5, so 98 corresponds to about 19.6
	/// m/s.
	/// </summary>
	public float topSpeed=98f;
	/// <summary>
	/// Brake torque put on the rear wheels while speed is above topSpeed.
	/// </summary>
	public float decellarationSpeed=5f;
	/// <summary>
	/// Steering angle in degrees reached when the target lies straight to the side.
	/// </summary>
	public float maxsteer = 40f;
	/// <summary>
	/// Number of one-second GroundHitCheck rounds that a wheel may stay off the ground, or the
	/// truck may stay in one spot, before the truck is reset.
	/// </summary>
	private int ResreTime=15;
	
	public float currentSpeed;
	public float currentsteer;
	
	public Vector3 centerofMass1;
	public  Rigidbody rb;
	public GameObject flag1;
	public GameObject FinishPoint;
	/// <summary>
	/// False for 2 seconds after the truck passes its gate; OnCollisionExit ignores every collision
	/// while it is false.
	/// </summary>
	private bool flagproblem=true;
	
	/// <summary>
	/// Set on a handled collision and cleared by WaitDelay 1.5 seconds later, so at most one
	/// collision is handled per 1.5 seconds.
	/// </summary>
	private bool checkcheck;
	public WheelCollider FrontLeftWheel ;
	public WheelCollider FrontRightWheel ;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	WheelHit WheelHitRL; WheelHit WheelHitRR; WheelHit WheelHitFL; WheelHit WheelHitFR;
	/// <summary>
	/// Per-wheel count of consecutive one-second checks in which that wheel touched no ground.
	/// </summary>
	int GroundHitCount1; int GroundHitCount2; int GroundHitCount3; int GroundHitCount4;
	/// <summary>
	/// Consecutive checks in which the truck stayed in the same whole-unit cell.
	/// </summary>
	int SamePositionCount=0;
	Vector3 MyLastPosition;
	Quaternion MyRotation;
	
	public Transform FL;
	public Transform FR;
	public Transform RL;
	public Transform RR;
	
	/// <summary>
	/// While false, RunCar applies no torque; a reset sets it false and ResetGo sets it true again.
	/// </summary>
	private bool RunCarCheck;
	/// <summary>
	/// Reset points: every transform below ResetPoint_6, but not ResetPoint_6 itself.
	/// </summary>
	private List<Transform> path;
	private Transform[] path_objs;
	private Transform safePoints;
	private Transform closestTransform;
	/// <summary>
	/// Becomes true 15 seconds after Start; until then, passing the gate with the flag does not
	/// reset the game.
	/// </summary>
	private bool resetGAME;
	
	/// <summary>
	/// Ray directions rebuilt each frame by drawRayForBullet; only index 0 is read.
	/// </summary>
	private Vector3[] forward = new Vector3[9];
	private Vector3[] backward = new Vector3[9];
	private RaycastHit hit;
	/// <summary>
	/// Length of the sensor rays, used both to scale the direction vectors and as the raycast
	/// distance.
	/// </summary>
	private int rayDistance=80;
	
	public bool boosEnable=false;
	private Transform myMissile;
	private Transform myMissile1;
	private Transform myMissile2;
	private Transform myMissile3;
	private Transform backMyMissile;
	private string Ename;

	private void Start()
	{
			rb= GetComponent<Rigidbody> ();
		    // Moving the centre of mass 2.5 units below the body origin makes the truck harder to
		    // roll over.
		    centerofMass1 = new Vector3(0,-2.5f,0);
		    rigidbody.centerOfMass = centerofMass1;

		     // Paths that start with a slash are looked up from the scene root, so these find the
		     // parts under the object named 20 wherever this script sits.
		     FrontLeftWheel =transform.Find("/20/Collider/FL").collider as WheelCollider;
		     FrontRightWheel =transform.Find("/20/Collider/FR").collider as WheelCollider;
		     RearLeftWheel =transform.Find("/20/Collider/RL").collider as WheelCollider;
		     RearRightWheel =transform.Find("/20/Collider/RR").collider as WheelCollider;
		
		     FL= transform.Find("/20/FLTrans").transform;
		     FR= transform.Find("/20/FRTrans").transform;
		     RL= transform.Find("/20/RLTrans").transform;
		     RR= transform.Find("/20/RRTrans").transform;
		
		     // The flag marker starts hidden; it shows only while this truck carries the flag.
		     flag1 = GameObject.Find("/20/Flag").gameObject;
		     flag1.SetActive(false);

		     FinishPoint = GameObject.Find("/gate6").gameObject;

		     myMissile = transform.Find ("/20/RocketPos").transform;
		     myMissile1 = transform.Find ("/20/RocketPos1").transform;
		     myMissile2 = transform.Find ("/20/RocketPos2").transform;
		     myMissile3 = transform.Find ("/20/RocketPos3").transform;
		     backMyMissile = transform.Find ("/20/BackRocketPos").transform;

		     // Starting point for the stuck check's position comparison.
		     MyLastPosition = this.gameObject.transform.position;
		     MyRotation = this.gameObject.transform.rotation;
			
		     StartCoroutine (GroundHitCheck());
		     RunCarCheck = true;
		
		     // Must be found before getPathForReset, which reads safePoints.
		     safePoints  =transform.Find("/ResetPoint_6").transform;
		     getPathForReset (); 
		     StartCoroutine (GameOverStart ());

		     StartCoroutine (setSensorRocket ());
	}

	/// <summary>
	/// Every 10 seconds, looks ahead and behind along the rays from drawRayForBullet. When a ray
	/// hits a truck tagged Player, Enemy or Enemy1 to Enemy5 within rayDistance, it fires a rocket
	/// from a launch point.
	/// </summary>
	IEnumerator setSensorRocket()
	{
		while(true)
		{
				// Runs once with i = 0, so only the first ray is used.
				for(int i=0;i<1;i++)
				{
					// Picks a front launch point at random for this round.
					int randam = UnityEngine.Random.Range (1, 4);
					Transform TTnew;
					if(randam==1)
					{
						TTnew = myMissile;
					}
					else if(randam==2)
					{
						TTnew = myMissile1;
					}
					else if(randam==3)
					{
						TTnew = myMissile2;
					}
					else
					{
						TTnew = myMissile3;
					}
					// Only the first hit within rayDistance counts, so any object in between with
					// another tag blocks the shot.
					if(Physics.Raycast(transform.position+new Vector3(0,2,0),forward[i],out hit,rayDistance))
					{
						if(hit.collider.gameObject.tag== "Enemy"|| hit.collider.gameObject.tag=="Enemy2" ||hit.collider.gameObject.tag=="Enemy3"
						   || hit.collider.gameObject.tag=="Enemy4" ||hit.collider.gameObject.tag=="Enemy5"||hit.collider.gameObject.tag=="Enemy1" || hit.collider.gameObject.tag=="Player")
						{
							
							
							GameObject newrocket = new GameObject();
							// The rocket prefab is loaded by name from a Resources folder and
							// pushed along its own forward axis, which matches the launch point's
							// forward axis.
							newrocket = Instantiate(Resources.Load<GameObject>("MYROCKET"), TTnew.transform.position,TTnew.transform.rotation)as GameObject;
							newrocket.rigidbody.AddForce(newrocket.transform.forward *80);
						}
					}
				}
			
				for(int i=0;i<1;i++)
				{
					if(Physics.Raycast(transform.position+new Vector3(0,2,0),backward[i],out hit,rayDistance))
					{
						if(hit.collider.gameObject.tag== "Enemy"|| hit.collider.gameObject.tag=="Enemy2" ||hit.collider.gameObject.tag=="Enemy3"
						   || hit.collider.gameObject.tag=="Enemy4" ||hit.collider.gameObject.tag=="Enemy5"||hit.collider.gameObject.tag=="Enemy1" || hit.collider.gameObject.tag=="Player")
						{
							
							
							GameObject newrocket1 = new GameObject();
							// Rear shots always use the single back launch point.
							newrocket1 = Instantiate(Resources.Load<GameObject>("MYROCKET"), backMyMissile.transform.position,backMyMissile.transform.rotation)as GameObject;
							newrocket1.rigidbody.AddForce(newrocket1.transform.forward *80);
						}
					}
				}
			// The wait comes after both checks, so the first check runs as soon as Start begins
			// the coroutine.
			yield return new WaitForSeconds(10);
		}
	}

	private void Update()
	{
		// GameObject.Find returns one match, so at most one object with the default new-object
		// name is removed each frame; setSensorRocket creates such objects with new GameObject().
		GameObject obj = GameObject.Find("New Game Object");
		if(obj)
		{
			Destroy(obj);
		}
		drawRayForBullet ();
	}
	private void drawRayForBullet()
	{
		// The direction vectors are scaled to rayDistance so that Debug.DrawRay shows rays of that
		// length.
		forward [0] = transform.TransformDirection (Vector3.forward) * rayDistance ;
		backward [0] = transform.TransformDirection (Vector3.back) * rayDistance;
		Debug.DrawRay (transform.position + new Vector3 (0, -0.5f, 0), forward[0], Color.magenta);
		Debug.DrawRay (transform.position + new Vector3 (0, -0.5f, 0), backward[0], Color.magenta);
	}
	/// <summary>
	/// Steering runs before driving in each physics step; both work through wheel colliders, which
	/// belong to the physics update.
	/// </summary>
	private void FixedUpdate()
	{
		GetSteer();
		RunCar();
	}
	
	/// <summary>
	/// Turns both front wheels toward a point chosen from the flag state. A flag lying on the field
	/// comes first, then the finish gate if this truck carries the flag, then the player if the
	/// player carries it, and otherwise whichever enemy truck carries it.
	/// </summary>
	private void GetSteer()
	{
		GameObject Player = GameObject.FindGameObjectWithTag ("Player");
		// When no object is tagged Player, nothing below runs and the steer angle keeps its last
		// value.
		TruckControl playerScript = Player ? Player.GetComponent<TruckControl> () : null;
		GameObject Flag = GameObject.FindGameObjectWithTag ("FLAG");
		if (Player) {
			float XX = 0f;
			float ZZ = 0f;
			if(Flag)
			{
				XX = Flag.transform.position.x;
				ZZ=Flag.transform.position.z;
			}
			else
			{
				if(flag1.activeSelf)
				{
					XX=FinishPoint.transform.position.x;
					ZZ=FinishPoint.transform.position.z;
					
				}
				else if(playerScript.flag1.activeSelf)
				{
					
					XX=Player.transform.position.x;
					ZZ=Player.transform.position.z;
				}
				else
				{
					// The trucks are checked in order, so a later carrier would overwrite an
					// earlier one's coordinates. If none carries the flag, XX and ZZ stay 0 and
					// the truck heads for world x = 0, z = 0.
					GameObject etruck1 = GameObject.Find("1");
					GameObject etruck2 = GameObject.Find("7");
					GameObject etruck3 = GameObject.Find("9");
					GameObject etruck4 = GameObject.Find("12");
					GameObject etruck5 = GameObject.Find("14");
					if(etruck1.tag=="Enemy1")
					{
						EnemyTruckControl1 etruck1Script=etruck1.GetComponent<EnemyTruckControl1>();
						if(etruck1Script.flag1.activeSelf)
						{
							XX=etruck1.transform.position.x;
							ZZ=etruck1.transform.position.z;
						}
					}
					if(etruck2.tag=="Enemy2")
					{
						EnemyTruckControl2 etruck2Script=etruck2.GetComponent<EnemyTruckControl2>();
						if(etruck2Script.flag1.activeSelf)
						{
							XX=etruck2.transform.position.x;
							ZZ=etruck2.transform.position.z;
						}
					}
					if(etruck3.tag=="Enemy3")
					{
						EnemyTruckControl3 etruck3Script=etruck3.GetComponent<EnemyTruckControl3>();
						if(etruck3Script.flag1.activeSelf)
						{
							XX=etruck3.transform.position.x;
							ZZ=etruck3.transform.position.z;
						}
					}
					if(etruck4.tag=="Enemy4")
					{
						EnemyTruckControl4 etruck4Script=etruck4.GetComponent<EnemyTruckControl4>();
						if(etruck4Script.flag1.activeSelf)
						{
							XX=etruck4.transform.position.x;
							ZZ=etruck4.transform.position.z;
						}
					}
					if(etruck5.tag=="Enemy5")
					{
						EnemyTruckControl5 etruck5Script=etruck5.GetComponent<EnemyTruckControl5>();
						if(etruck5Script.flag1.activeSelf)
						{
							XX=etruck5.transform.position.x;
							ZZ=etruck5.transform.position.z;
						}
					}
				}
			}
			// The target is taken at the truck's own height, so on level ground local x is purely
			// the sideways offset.
			Vector3 WayTarget = transform.InverseTransformPoint (XX, transform.position.y, ZZ);
			// Example: a point 10 units right and 10 ahead gives 10/14.14 = 0.707, so with
			// maxsteer 40 the angle is about 28.3 degrees. A target on the left gives a negative
			// angle, and one straight behind gives 0.
			float newsteer = maxsteer * (WayTarget.x / WayTarget.magnitude);
			FrontLeftWheel.steerAngle = newsteer;
			FrontRightWheel.steerAngle = newsteer;
		}
	}
	
	/// <summary>
	/// Drives the rear wheels only: full torque up to topSpeed, then no torque and braking until
	/// speed drops back.
	/// </summary>
	private void RunCar()
	{
		
			// Speed is updated even during a reset, because it is computed before the RunCarCheck
			// test. Example: 12 m/s gives 60, which is under 98, so torque is applied.
			speed = GetComponent<Rigidbody>().velocity.magnitude * 5;
			speed = Mathf.Round(speed);
			// A reset holds the truck on its brakes until ResetGo sets RunCarCheck again.
			if (!RunCarCheck) return;
			if (speed <= topSpeed )
			{
				RearLeftWheel.motorTorque = maxTroque;
				RearRightWheel.motorTorque = maxTroque;
				// Brake torque must be cleared here because ResetCarEnemy and the over-speed
				// branch leave it set.
				RearLeftWheel.brakeTorque=0;
				RearRightWheel.brakeTorque=0;
			} 
			else
			{
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
				RearLeftWheel.brakeTorque=decellarationSpeed;
				RearRightWheel.brakeTorque=decellarationSpeed;
			}
		}
	
	/// <summary>
	/// Reopens collision handling in OnCollisionExit 1.5 seconds after a handled collision.
	/// </summary>
	IEnumerator WaitDelay()
	{
		
		yield return new WaitForSeconds(1.5F);
		checkcheck=false;
		
	}
	/// <summary>
	/// Two seconds after a collision with the player, checks whether the truck has rolled over. If
	/// it has, it counts a hit on the Timer in PlayAreaMenu and plays its hit animation.
	/// </summary>
	IEnumerator CheckRotationByColision()
	{
		float MyRoatationAmount = 0;
		yield return new WaitForSeconds(2F);
		// localRotation.z is the quaternion component, not an angle; for a pure roll by θ it
		// equals sin(θ/2).
		MyRoatationAmount = transform.localRotation.z;
		if(MyRoatationAmount < 0) {MyRoatationAmount *= -1;}
		// The test |z| × 200 > 90 means |z| > 0.45. For a pure roll that is about 53 degrees or
		// more, since sin(26.7°) ≈ 0.45.
		MyRoatationAmount = (MyRoatationAmount*2) * 100;
		if(MyRoatationAmount > 90)
		{
			GameObject FF = GameObject.Find("PlayAreaMenu");
			Timer tt = FF.GetComponent<Timer>();
			tt.HITCOUNT =  tt.HITCOUNT + 1;
			tt.hitAnimationPlay();
			yield return new WaitForSeconds(5F);
		}
		
	}
	
	
	/// <summary>
	/// Once a second, resets the truck when any wheel has been off the ground, or the truck has not
	/// left its whole-unit cell, for ResreTime (15) checks in a row.
	/// </summary>
	IEnumerator GroundHitCheck()
	{
		while(true)
		{
			yield return new WaitForSeconds(1f);
			if(RearLeftWheel.GetGroundHit(out WheelHitRL))
				GroundHitCount1=0; else GroundHitCount1++;
			if(RearRightWheel.GetGroundHit(out WheelHitRR))
				GroundHitCount2 = 0; else GroundHitCount2++;
			if(FrontLeftWheel.GetGroundHit(out WheelHitFL))
				GroundHitCount3 = 0; else GroundHitCount3++;
			if(FrontRightWheel.GetGroundHit(out WheelHitFR))
				GroundHitCount4 = 0; else GroundHitCount4++;
			// Positions are truncated to ints, so moves inside one unit can count as standing
			// still. For example, x going from 3.2 to 3.9 stays 3, while 3.9 to 4.1 counts as a
			// move.
			int XX = (int)MyLastPosition.x;int YY = (int)MyLastPosition.y;int ZZ = (int)MyLastPosition.z;
			if(XX == (int)transform.position.x && YY == (int)transform.position.y && ZZ == (int)transform.position.z)
			{ 	SamePositionCount ++; if(SamePositionCount >= ResreTime)
				{ 	RunCarCheck = false;ResetCarEnemy(); StartCoroutine(ResetGo(1)); SamePositionCount =0;GroundHitCount1 = 0; GroundHitCount2 = 0;GroundHitCount3 = 0; GroundHitCount4 = 0;}
			}
			else{SamePositionCount =0;}
			// A reset clears all counters, so the next reset needs another full 15 checks. When no
			// wheel reset happens, the current pose is stored for the next comparison; after a
			// same-spot reset, that stored pose is the new reset position.
			if(GroundHitCount4 >= ResreTime ||GroundHitCount3 >= ResreTime ||GroundHitCount2 >= ResreTime || GroundHitCount1 >= ResreTime)
			{
				RunCarCheck = false;StartCoroutine(ResetGo(1)); ResetCarEnemy(); GroundHitCount1 = 0; GroundHitCount2 = 0; GroundHitCount3 = 0; GroundHitCount4 = 0;SamePositionCount = 0;	
			}
			else{	MyLastPosition = this.gameObject.transform.position; MyRotation = this.gameObject.transform.rotation;}
			
		}
	}
	
	/// <summary>
	/// Stops the truck, picks the reset point closest to where it is, turns it to face its goal and
	/// moves it there.
	/// </summary>
	private void ResetCarEnemy()
	{
		RearLeftWheel.brakeTorque=100;
		RearRightWheel.brakeTorque=100;
		RearLeftWheel.motorTorque=0;
		RearRightWheel.motorTorque=0;
		// The starting distance is larger than any expected distance, so the first reset point is
		// taken and then replaced only by closer ones.
		float distance =1000000000;
		Vector3 position = transform.position;
		foreach (Transform pathPoint in path)
		{ 
			float curDistance = Vector3.Distance(position, pathPoint.position);
			if(curDistance < distance)
			{distance = curDistance; closestTransform = pathPoint;}
			
		}
		
		// normalized times 0 gives a zero vector, which stops the linear motion.
		rb.velocity = rb.velocity.normalized *0;
		GameObject e1 = GameObject.Find ("1/Flag");
		GameObject e2 = GameObject.Find ("7/Flag");
		GameObject e3 = GameObject.Find ("9/Flag");
		GameObject e4 = GameObject.Find ("12/Flag");
		GameObject e5 = GameObject.Find ("14/Flag");
		
		// Each LookAt replaces the one before it, so the last active flag in this order sets the
		// facing.
		if(flag1 && flag1.activeSelf)
		{
			transform.LookAt (FinishPoint.transform);
		}
		if(e1 && e1.activeSelf)
		{
			transform.LookAt (GameObject.Find ("1").transform);
		}
		if(e2 && e2.activeSelf)
		{
			transform.LookAt(GameObject.Find("7").transform);
		}
		if(e3 && e3.activeSelf)
		{
			transform.LookAt (GameObject.Find ("9").transform);
		}
		if(e4 && e4.activeSelf)
		{
			transform.LookAt (GameObject.Find ("12").transform);
		}
		if(e5 && e5.activeSelf)
		{
			transform.LookAt (GameObject.Find ("14").transform);
		}
		// Height is fixed at 3 whatever the reset point's height, and the truck keeps the rotation
		// set by LookAt.
		transform.position =new Vector3(closestTransform.position.x,3,closestTransform.position.z);
	}
	
	/// <summary>
	/// Lets RunCar drive again after delay seconds; resets pass 1 second, and ResetCarEnemy's
	/// brakes hold the truck until then.
	/// </summary>
	IEnumerator ResetGo(float delay)
	{
		
		yield return new WaitForSeconds(delay);
		RunCarCheck = true;
		
	}
	
	
	/// <summary>
	/// Collects the reset points for ResetCarEnemy; GetComponentsInChildren searches all depths, so
	/// nested children count too.
	/// </summary>
	void getPathForReset()
	{ 
		// GetComponentsInChildren includes the safePoints parent, which the check skips.
		path_objs = safePoints.GetComponentsInChildren<Transform>();
		path= new List<Transform>();
		foreach (Transform path_obj in path_objs)
		{ 
			if(path_obj != safePoints)
			{ 
				path_objs = safePoints.GetComponentsInChildren<Transform>();
				path.Add(path_obj);
			}
		}
	}
	/// <summary>
	/// Arms the game-reset branch of OnTriggerEnter after 15 seconds.
	/// </summary>
	IEnumerator GameOverStart()
	{
		yield return new WaitForSeconds(15);
		resetGAME = true;
	}
	
	void OnTriggerEnter(Collider other1)
	{
		// Picking up the field flag shows this truck's marker and hides the field object. GetSteer
		// then no longer finds that object by tag, so steering switches to the finish gate.
		if(other1.tag == "FLAG")
		{
			
			flag1.SetActive(true);
			other1.gameObject.SetActive(false);
		}
		// On reaching the gate with the flag, collisions with all other trucks are turned off for 2
		// seconds; flag swaps are paused on any pass.
		if(other1.tag == "GATE6")
		{
			flagproblem = false;
			StartCoroutine(onProblemTrue());
			// Only a truck that carries the flag scores.
			if(flag1.activeSelf)
			{ 
				// Only trucks found by tag at this moment are ignored; onProblemTrue later turns
				// collisions with the same tags back on.
				GameObject ff = GameObject.FindGameObjectWithTag("Player");
				if(ff)
				{
					Physics.IgnoreCollision(gameObject.collider,ff.collider);
				}
				
				ff = GameObject.FindGameObjectWithTag("Enemy1");
				if(ff)
				{
					Physics.IgnoreCollision(gameObject.collider,ff.collider);
				}
				ff = GameObject.FindGameObjectWithTag("Enemy2");
				if(ff)
				{
					Physics.IgnoreCollision(gameObject.collider,ff.collider);
				}
				ff = GameObject.FindGameObjectWithTag("Enemy3");
				if(ff)
				{
					Physics.IgnoreCollision(gameObject.collider,ff.collider);
				}
				ff = GameObject.FindGameObjectWithTag("Enemy4");
				if(ff)
				{
					Physics.IgnoreCollision(gameObject.collider,ff.collider);
				}
				ff = GameObject.FindGameObjectWithTag("Enemy5");
				if(ff)
				{
					Physics.IgnoreCollision(gameObject.collider,ff.collider);
				}
				
				// Once the 15-second start window is over, scoring hides this flag and asks the
				// player's TruckControl to reset the game.
				if(resetGAME)
				{
					flag1.SetActive(false);
					GameObject Ts = GameObject.FindGameObjectWithTag("Player");
					TruckControl LoadTruckScript = Ts.GetComponent<TruckControl>();
					LoadTruckScript.ResetGame();
				}
			}
		}
	}
	/// <summary>
	/// Undoes the gate effects after 2 seconds: flag swaps resume, and collisions with each truck
	/// found by tag are enabled again whether or not they had been turned off.
	/// </summary>
	IEnumerator onProblemTrue()
	{
		yield return new WaitForSeconds(2);
		flagproblem=true;
		GameObject ff = GameObject.FindGameObjectWithTag("Player");
		if(ff)
		{
			Physics.IgnoreCollision(gameObject.collider,ff.collider,false);
		}
		
		ff = GameObject.FindGameObjectWithTag("Enemy1");
		if(ff)
		{
			Physics.IgnoreCollision(gameObject.collider,ff.collider,false);
		}
		ff = GameObject.FindGameObjectWithTag("Enemy2");
		if(ff)
		{
			Physics.IgnoreCollision(gameObject.collider,ff.collider,false);
		}
		ff = GameObject.FindGameObjectWithTag("Enemy3");
		if(ff)
		{
			Physics.IgnoreCollision(gameObject.collider,ff.collider,false);
		}
		ff = GameObject.FindGameObjectWithTag("Enemy4");
		if(ff)
		{
			Physics.IgnoreCollision(gameObject.collider,ff.collider,false);
		}
		ff = GameObject.FindGameObjectWithTag("Enemy5");
		if(ff)
		{
			Physics.IgnoreCollision(gameObject.collider,ff.collider,false);
		}
		
	}
	
/// <summary>
/// Swaps the flag when contact with another truck ends, at most once per 1.5 seconds and never
/// within 2 seconds of passing the gate.
/// </summary>
void OnCollisionExit(Collision other)
{
		
		if(flagproblem)
		{
		
		 // With the player, the flag moves either way: this truck gives it up if it has it, and
		 // otherwise takes it if the player has it.
		 if(other.gameObject.tag=="Player" && !checkcheck)
			{
				checkcheck=true;
				StartCoroutine("WaitDelay");
				// The accident sound plays only while PlayerPrefs gameOn is 1 and sound2 is not 1.
				int checkOn = PlayerPrefs.GetInt("gameOn");
				if(checkOn==1)
				{
					int check1 = PlayerPrefs.GetInt ("sound2");
					if (check1 != 1) {
						GameObject s1From = GameObject.Find ("forSound");
						BGSound soundPlayCall = s1From.GetComponent<BGSound> ();
						soundPlayCall.playAccidentSound ();
					}
				}
				GameObject T = GameObject.FindGameObjectWithTag("Player");
				TruckControl LoadTruckScript = T.GetComponent<TruckControl>();
				
				if(flag1.activeSelf)
				{
					LoadTruckScript.flag1.SetActive(true);
					flag1.SetActive(false);
				}
				else if(LoadTruckScript.flag1.activeSelf)
				{
					LoadTruckScript.flag1.SetActive(false);flag1.SetActive(true);
				}
				
				// Started only for player collisions, so only those can count a roll-over hit.
				StartCoroutine("CheckRotationByColision");
				
			}
			// Enemy trucks only receive the flag from this truck; this truck never takes it from
			// them here.
			if(other.gameObject.tag=="Enemy1" && !checkcheck)
			{
				checkcheck=true;
				StartCoroutine(WaitDelay());
				if(flag1.activeSelf)
				{
					string name = other.gameObject.name; 
					GameObject T1 = GameObject.Find(name);
					EnemyTruckControl1  LoadTruckScript1 = T1.GetComponent<EnemyTruckControl1>();
					LoadTruckScript1.flag1.SetActive(true);
					flag1.SetActive(false);
				}
			}
			if(other.gameObject.tag=="Enemy2" && !checkcheck)
			{
				checkcheck=true;
				StartCoroutine(WaitDelay());
				if(flag1.activeSelf)
				{
					string name = other.gameObject.name; 
					GameObject T1 = GameObject.Find(name);
					EnemyTruckControl2  LoadTruckScript1 = T1.GetComponent<EnemyTruckControl2>();
					LoadTruckScript1.flag1.SetActive(true);
					flag1.SetActive(false);
				}
			}
			if(other.gameObject.tag=="Enemy3" && !checkcheck)
			{
				checkcheck=true;
				StartCoroutine(WaitDelay());
				if(flag1.activeSelf)
				{
					string name = other.gameObject.name; 
					GameObject T1 = GameObject.Find(name);
					EnemyTruckControl3  LoadTruckScript1 = T1.GetComponent<EnemyTruckControl3>();
					LoadTruckScript1.flag1.SetActive(true);
					flag1.SetActive(false);
				}
			}
			if(other.gameObject.tag=="Enemy4" && !checkcheck)
			{
				checkcheck=true;
				StartCoroutine(WaitDelay());
				if(flag1.activeSelf)
				{
					string name = other.gameObject.name; 
					GameObject T1 = GameObject.Find(name);
					EnemyTruckControl4  LoadTruckScript1 = T1.GetComponent<EnemyTruckControl4>();
					LoadTruckScript1.flag1.SetActive(true);
					flag1.SetActive(false);
				}
			}
			if(other.gameObject.tag=="Enemy5" && !checkcheck)
			{
				checkcheck=true;
				StartCoroutine(WaitDelay());
				if(flag1.activeSelf)
				{
					string name = other.gameObject.name; 
					GameObject T1 = GameObject.Find(name);
					EnemyTruckControl5  LoadTruckScript1 = T1.GetComponent<EnemyTruckControl5>();
					LoadTruckScript1.flag1.SetActive(true);
					flag1.SetActive(false);
				}
			}
	   }
	}
}
