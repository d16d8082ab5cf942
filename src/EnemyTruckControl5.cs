/*
 * Drives an AI truck in a capture-the-flag race. Each physics step it steers the front wheels
 * toward a target chosen from the flag state, then drives or brakes the rear wheels against a
 * speed cap. Coroutines started in Start run alongside this. A half-second sensor loop fires
 * projectiles at racers seen by raycasts ahead or behind. A one-second watchdog moves the truck to
 * the nearest reset point when it is stuck or a wheel stays off the ground, and a 15 s timer arms
 * the finishing gate. Flag ownership passes between this truck, the player's TruckControl and the
 * other EnemyTruckControl scripts through their flag1 objects, on collisions and triggers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyTruckControl5 : MonoBehaviour {
	
	/// <summary>
	/// Torque applied to each rear wheel while speed is at or below topSpeed.
	/// </summary>
	public float maxTroque = 10f;
	public float revMaxTroque = 7f;
	/// <summary>
	/// Compared against speed, which is velocity in m/s times 5, so 98 caps the truck near 19.6
	/// m/s.
	/// </summary>
	public float topSpeed = 98f;
	/// <summary>
	/// Used as the rear brake torque once speed passes topSpeed, not as a rate.
	/// </summary>
	public float decellarationSpeed = 5f;
	public float maxsteer = 40f;
	/// <summary>
	/// Rounded velocity magnitude times 5, rewritten every FixedUpdate by RunCar.
	/// </summary>
	public float speed;
	private float currentSpeed1;
	private float currentsteer1;
	public float currentSpeed;
	public float currentsteer;
	/// <summary>
	/// Start overwrites any inspector value with (0, -1.9, 0) before handing it to the rigidbody.
	/// </summary>
	public Vector3 centerofMass1;
	public Rigidbody rb;
	public GameObject flag1;
	public GameObject FinishPoint;
	/// <summary>
	/// Debounce for OnCollisionExit: set by the first handled hit and cleared by WaitDelay 1.5 s
	/// later, so one bump cannot swap the flag several times. It is shared by every tag, so a hit
	/// with the player also blocks an enemy hit during that window.
	/// </summary>
	bool checkcheck;
	/// <summary>
	/// Start replaces these four references with the colliders found under the "14" hierarchy.
	/// </summary>
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	WheelHit WheelHitRL;
	WheelHit WheelHitRR;
	WheelHit WheelHitFL;
	WheelHit WheelHitFR;
	/// <summary>
	/// Consecutive one-second checks in which a wheel had no ground contact: 1 rear-left, 2
	/// rear-right, 3 front-left, 4 front-right.
	/// </summary>
	int GroundHitCount1;
	int GroundHitCount2;
	int GroundHitCount3;
	int GroundHitCount4;
	/// <summary>
	/// Threshold in one-second checks for both the stuck and the off-ground watchdogs, so 15 means
	/// about 15 s.
	/// </summary>
	int ResreTime=15;
	/// <summary>
	/// Consecutive checks in which the truncated position matched MyLastPosition.
	/// </summary>
	int SamePositionCount;
	Vector3 MyLastPosition;
	Quaternion MyRotation;
	public Transform FL;
	public Transform FR;
	public Transform RL;
	public Transform RR;
	/// <summary>
	/// While false, RunCar leaves the wheels untouched, so the brakes set by ResetCarEnemy stay on.
	/// </summary>
	bool RunCarCheck;
	
	/// <summary>
	/// Child transforms of the ResetPoint_5 object; ResetCarEnemy picks the nearest one.
	/// </summary>
	private List<Transform> path;
	private Transform[] path_objs;
	private Transform safePoints;
	private Transform closestTransform;
	/// <summary>
	/// Becomes true 15 s after Start. Only then can reaching the gate with the flag call the
	/// player's ResetGame.
	/// </summary>
	bool resetGAME;
	/// <summary>
	/// While false, OnCollisionExit ignores every collision.
	/// </summary>
	bool flagproblem=true;
	RaycastHit hit;
	public bool boosEnable;
	Transform myGolly;
	Transform myGolly1;
	Transform myGolly2;
	Transform myGolly3;
	Transform backMyGolly;
	Transform backMyGolly1;
	Transform backMyGolly2;
	Transform backMyGolly3;
	
	string Ename;
	/// <summary>
	/// Ray directions, already scaled by rayDistance, filled by drawRayForBullet and read by
	/// setSensorBullet.
	/// </summary>
	Vector3 [] forward = new Vector3[9];
	Vector3 [] backward = new Vector3[9];
	int rayDistance = 80;
	
	void Start () {
		
		rb=GetComponent<Rigidbody>();
		centerofMass1 = new Vector3(0,-1.9f,0);
		rigidbody.centerOfMass = centerofMass1;
		
		FrontLeftWheel = transform.Find ("/14/Collider/FL").collider as WheelCollider;
		FrontRightWheel = transform.Find ("/14/Collider/FR").collider as WheelCollider;
		RearLeftWheel = transform.Find ("/14/Collider/RL").collider as WheelCollider;
		RearRightWheel = transform.Find ("/14/Collider/RR").collider as WheelCollider;
		
		FL = transform.Find ("/14/FLTrans").transform;
		FR = transform.Find ("/14/FRTrans").transform;
		RL = transform.Find ("/14/RLTrans").transform;
		RR = transform.Find ("/14/RRTrans").transform;
		flag1=GameObject.Find("/14/Flag").gameObject;
		// The truck starts without the flag; flag1 being active is how every script tells that
		// this truck holds it.
		flag1.SetActive(false);
		FinishPoint=GameObject.Find("/gate5").gameObject;
		
		myGolly=transform.Find ("/14/BulletPos").transform;
		myGolly1=transform.Find ("/14/BulletPos1").transform;
		myGolly2=transform.Find ("/14/BulletPos2").transform;
		myGolly3=transform.Find ("/14/BulletPos3").transform;
		backMyGolly=transform.Find ("/14/BackBulletPos").transform;
		backMyGolly1=transform.Find ("/14/BackBulletPos1").transform;
		backMyGolly2=transform.Find ("/14/BackBulletPos2").transform;
		backMyGolly3=transform.Find ("/14/BackBulletPos3").transform;
		
		// Seeds the stuck-check baseline so the first comparison, one second later, has a position
		// to test.
		MyLastPosition=this.gameObject.transform.position;
		MyRotation=this.gameObject.transform.rotation;
		StartCoroutine(GroundHitCheck());
		RunCarCheck=true;
		
		safePoints=transform.Find("/ResetPoint_5").transform;
		// Fills path before any reset can run, since the watchdog's first check comes 1 s after
		// Start.
		getPathForReset();
		StartCoroutine(GameOverStart());
		StartCoroutine (setSensorBullet ());
	}
	/// <summary>
	/// Every 0.5 s casts three rays from 1.25 units above the truck along forward[0..2] and three
	/// along backward[0..2], each up to rayDistance long. Each ray that hits the player or a tagged
	/// enemy truck spawns two "Goli" prefabs at the front or back muzzle points. Each one is pushed
	/// with a force of 40 along its own forward axis, so one cycle can fire up to three pairs per
	/// side.
	/// </summary>
	IEnumerator setSensorBullet() {
		while(true) {
			
			for (int i=0; i<3; i++) {
				
				if (Physics.Raycast (transform.position + new Vector3 (0, 1.25f, 0), forward [i], out hit, rayDistance)) {
						
					if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Enemy2" || hit.collider.gameObject.tag == "Enemy3" || hit.collider.gameObject.tag == "Enemy4"||hit.collider.gameObject.tag == "Enemy1"||hit.collider.gameObject.tag == "Enemy6"||hit.collider.gameObject.tag == "Player") {
							
							// new GameObject() leaves an empty object named "New Game Object" in
							// the scene; Update deletes such objects, one per frame.
							GameObject newbulet = new GameObject ();
							newbulet = Instantiate (Resources.Load ("Goli") as GameObject, myGolly.transform.position, myGolly.transform.rotation) as GameObject;
							newbulet.rigidbody.AddForce (newbulet.transform.forward * 40);
							GameObject newbulet1 = new GameObject ();
							newbulet1 = Instantiate (Resources.Load ("Goli") as GameObject, myGolly1.transform.position, myGolly1.transform.rotation) as GameObject;
							newbulet1.rigidbody.AddForce (newbulet1.transform.forward * 40);
							
						}
					}
			}
			
			for (int i=0; i<3; i++) {
				if (Physics.Raycast (transform.position + new Vector3 (0, 1.25f, 0), backward [i], out hit, rayDistance)) {
						
					if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Enemy2" || hit.collider.gameObject.tag == "Enemy3" || hit.collider.gameObject.tag == "Enemy4" || hit.collider.gameObject.tag == "Enemy1" || hit.collider.gameObject.tag == "Enemy6" || hit.collider.gameObject.tag == "Player") {
							
							GameObject newbulet2 = new GameObject ();
							newbulet2 = Instantiate (Resources.Load ("Goli") as GameObject, backMyGolly.transform.position, backMyGolly.transform.rotation) as GameObject;
							newbulet2.rigidbody.AddForce (newbulet2.transform.forward * 40);
							GameObject newbulet3 = new GameObject ();
							newbulet3 = Instantiate (Resources.Load ("Goli") as GameObject, backMyGolly1.transform.position, backMyGolly1.transform.rotation) as GameObject;
							newbulet3.rigidbody.AddForce (newbulet3.transform.forward * 40);
						}
					}
			}
			
			yield return new WaitForSeconds (0.5f);
		}
	}
	/// <summary>
	/// Removes at most one leftover "New Game Object" per frame and refreshes the ray directions
	/// the sensor loop reads.
	/// </summary>
	void Update() {
		GameObject gObject = GameObject.Find("New Game Object");
		
		if ((gObject) != null) {
			Destroy((gObject));
		}
		drawRayForBullet ();
	}
	void drawRayForBullet() {
		// TransformDirection follows the truck's current heading, so the rays turn with the truck.
		forward[0] = transform.TransformDirection(Vector3.forward) * rayDistance;
		backward[0] = transform.TransformDirection(Vector3.back) * rayDistance;
		// Debug.DrawRay only draws in the editor's Scene view and has no effect on physics.
		Debug.DrawRay(transform.position + new Vector3(0, 0, 0), forward[0], Color.magenta);
		Debug.DrawRay(transform.position + new Vector3(0, 0, 0), backward[0], Color.magenta);
	}
	
	/// <summary>
	/// Steering is set before throttle in each physics step.
	/// </summary>
	void FixedUpdate () {
		
		
		GetSteer();
		RunCar ();
	}
	
	
	/// <summary>
	/// Target priority: any object tagged FLAG, then the finish gate if this truck holds the flag,
	/// then the player if the player holds it. Otherwise it is whichever of the trucks named "1",
	/// "7", "9", "12" or "20" holds it, with later checks overwriting earlier ones. If none match,
	/// x and z stay 0 and the truck steers toward the world origin on the x-z plane. Nothing is
	/// steered when no Player-tagged object exists.
	/// </summary>
	void GetSteer()
	{
		
		GameObject HitV = GameObject.FindGameObjectWithTag("Player");
		TruckControl playerScript = (HitV) != null ? HitV.GetComponent<TruckControl> () : null;
		GameObject Flag=GameObject.FindGameObjectWithTag("FLAG");
		if((HitV) != null)
		{
			
			float x=0.0f;
			float z=0.0f;


			
			if((Flag) != null)
			{ x = Flag.transform.position.x;
				z = Flag.transform.position.z;
			}
			else if(flag1.activeSelf){
				x=FinishPoint.transform.position.x;
				z=FinishPoint.transform.position.z;
			}
			else if (playerScript.flag1.activeSelf) {
				x=HitV.transform.position.x;
				z=HitV.transform.position.z;
			}
			else
			{
				GameObject E1=GameObject.Find("1");
				GameObject E2=GameObject.Find("7");
				GameObject E3=GameObject.Find("9");
				GameObject E4=GameObject.Find("12");
				GameObject E6=GameObject.Find("20");


				if(E1.tag=="Enemy1")
				{
					EnemyTruckControl1 E1Script = E1.GetComponent<EnemyTruckControl1> ();
					if(E1Script.flag1.activeSelf)
					{ x=E1.transform.position.x;
						z=E1.transform.position.z;
						
					}
					
				}
				if(E2.tag=="Enemy2")
				{
					EnemyTruckControl2 E2Script = E2.GetComponent<EnemyTruckControl2> ();
					if(E2Script.flag1.activeSelf)
					{
						x=E2.transform.position.x;z=E2.transform.position.z;
						
					}
				}
				if(E3.tag=="Enemy3")
				{
					EnemyTruckControl3 E3Script = E3.GetComponent<EnemyTruckControl3> ();
					if(E3Script.flag1.activeSelf)
					{
						x=E3.transform.position.x;
						z=E3.transform.position.z;
						
					}
				}
				if(E4.tag=="Enemy4")
				{

					EnemyTruckControl4 E4Script = E4.GetComponent<EnemyTruckControl4> ();
					if(E4Script.flag1.activeSelf)
					{
						x=E4.transform.position.x;
						z=E4.transform.position.z;
						
					}
				}
				if(E6.tag=="Enemy6")
				{
					EnemyTruckControl6 E6Script = E6.GetComponent<EnemyTruckControl6> ();
					if(E6Script.flag1.activeSelf)
					{
						x=E6.transform.position.x;
						z=E6.transform.position.z;
						
					}
				}
				
			}
			
			
			// Using the truck's own y keeps the target level, so mainly the horizontal bearing
			// counts.
			Vector3 relative = transform.InverseTransformPoint(x, transform.position.y, z);
			// relative.x / magnitude is the sine of the bearing: a target at local (10, 0, 10)
			// gives 10 / 14.14 = 0.707, so 40 * 0.707 ≈ 28.3°. Straight ahead gives 0 and directly
			// to the side gives ±40. A target straight behind also gives 0, so the truck does not
			// turn toward it.
			float newsX= maxsteer * (relative.x / relative.magnitude);
			FrontLeftWheel.steerAngle = newsX;
			FrontRightWheel.steerAngle = newsX;
			
			
			
			
		}
		
	}
	
	void RunCar()
	{
		
		// For 20 m/s, speed = 100, which is above 98, so the else branch below brakes.
		speed = GetComponent<Rigidbody>().velocity.magnitude * 5;
		
		speed = Mathf.Round(speed);
		// A reset holds the truck on its brakes until ResetGo sets RunCarCheck again.
		if (RunCarCheck)
		{
			if(speed<= topSpeed)
			{
				
				// Only the rear colliders get torque; the front ones only steer.
				RearLeftWheel.motorTorque = maxTroque;
				RearRightWheel.motorTorque = maxTroque;
				
				RearLeftWheel.brakeTorque= 0;
				RearRightWheel.brakeTorque=0;
			}
			else
			{
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque =0;
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
			}
			
		}
		
		
		
	}
	
	
	/// <summary>
	/// Clears the collision debounce 1.5 s after a handled hit.
	/// </summary>
	IEnumerator WaitDelay(){
		
		yield return new WaitForSeconds (1.5f);
		
		checkcheck=false;
	}
	/// <summary>
	/// Two seconds after a player collision, reads the z component of the local rotation
	/// quaternion. |z| * 200 &gt; 90 means |z| &gt; 0.45, which for a pure roll is about 53° of
	/// tilt. In that case it raises the Timer hit count on "PlayAreaMenu" and plays its hit
	/// animation.
	/// </summary>
	IEnumerator CheckRotationByColision()
	{
		float MyRoatationAmount=0.0f;
		yield return new WaitForSeconds(2.0f);
		
		
		MyRoatationAmount = transform.localRotation.z;
		if(MyRoatationAmount <0) { MyRoatationAmount = MyRoatationAmount * -1; }
		MyRoatationAmount = MyRoatationAmount *2 *100;
		if(MyRoatationAmount > 90 ) 
		{
			
			GameObject FF = GameObject.Find("PlayAreaMenu");
			Timer t=FF.GetComponent<Timer>();
			t.HITCOUNT++;
			t.hitAnimationPlay();
			yield return new WaitForSeconds(5.0f);
		}	
		
		
		
	}
	/// <summary>
	/// Two separate triggers can reset the truck: ResreTime checks in a row at the same whole-unit
	/// position, or any one wheel off the ground for ResreTime checks.
	/// </summary>
	IEnumerator GroundHitCheck()
	{
		while (true) {
			
			yield return new WaitForSeconds (1f);
			if (RearLeftWheel.GetGroundHit (out WheelHitRL)) 
			{ GroundHitCount1=0;} 
			else {GroundHitCount1++;}
			
			//Right Wheels
			if (RearRightWheel.GetGroundHit (out WheelHitRR)) 
			{ GroundHitCount2=0;} 
			else                                               
			{ GroundHitCount2++;}
			
			if (FrontLeftWheel.GetGroundHit (out WheelHitFL)) 
			{GroundHitCount3=0; } 
			else {GroundHitCount3++;}
			
			if (FrontRightWheel.GetGroundHit (out WheelHitFR)) 
			{ GroundHitCount4=0;} 
			else  {GroundHitCount4++;}
			
			
			
			// Casting truncates toward zero, so (3.2, 1.0, 7.9) and (3.8, 1.4, 7.1) both become
			// (3, 1, 7) and count as not moved. Crawling within one unit cell therefore still
			// counts as stuck.
			int XX=(int)MyLastPosition.x;
			int YY=(int)MyLastPosition.y;
			int ZZ=(int)MyLastPosition.z;
			
			if(XX==(int)this.gameObject.transform.position.x
			   && YY==(int)this.gameObject.transform.position.y
			   && ZZ==(int)this.gameObject.transform.position.z)
				{
					
					
					SamePositionCount++;
					if(SamePositionCount>= ResreTime)
					{
						// Driving is switched off first. ResetCarEnemy brakes and moves the truck,
						// and ResetGo turns driving back on 1 s later. Clearing the wheel counters
						// also keeps the off-ground branch below from firing in the same pass.
						RunCarCheck=false;
						ResetCarEnemy();
						StartCoroutine(ResetGo(1f));
						SamePositionCount=0;
						GroundHitCount1=0;
						GroundHitCount2=0;
						GroundHitCount3=0;
						GroundHitCount4=0;
					}	
				}
			else
			{
				SamePositionCount=0;
			}
			
			
			
			
			
			// After a stuck reset the counters are zero, so the else branch stores the moved
			// position as the new baseline. After an off-ground reset the baseline is left as it
			// was before the move.
			if(GroundHitCount4>=ResreTime 
			   || GroundHitCount3>=ResreTime
			   || GroundHitCount2>=ResreTime 
			   || GroundHitCount1>=ResreTime)
			{
				RunCarCheck=false;
				
				
				
				StartCoroutine(ResetGo(1f));
				
				ResetCarEnemy();
				GroundHitCount1=0;
				GroundHitCount2=0;
				GroundHitCount3=0;
				GroundHitCount4=0;
				SamePositionCount=0;
				
				
			}
			else
			{
				MyLastPosition=this.gameObject.transform.position;
				MyRotation=this.gameObject.transform.rotation;
			}
		}
	}
	
	/// <summary>
	/// Stops the truck and moves it to the nearest reset point, with brake torque 100 held until
	/// RunCar runs again with RunCarCheck true. The LookAt calls run before the move, so the
	/// heading is aimed from the old position. Later matches overwrite earlier ones, so a flag
	/// holder among the named trucks wins over the finish gate.
	/// </summary>
	void ResetCarEnemy()
	{
		
		
		RearLeftWheel.brakeTorque=100;
		RearRightWheel.brakeTorque=100;
		
		RearLeftWheel.motorTorque=0;
		RearRightWheel.motorTorque=0;
		
		
		
		
		// Starting value far larger than any distance between the truck and a reset point.
		float closestDistance = 1000000000;
		
		Vector3 position = transform.position;
		foreach (Transform point in path)
		{
			float currentDistance = Vector3.Distance(position, point.position);
			
			if (currentDistance < closestDistance)
			{
				closestDistance = currentDistance;
				
				closestTransform = point;
			}
		}
		// Normalized times 0 sets the velocity to the zero vector.
		rb.velocity = rb.velocity.normalized * 0;
		GameObject SSS=GameObject.Find("1/Flag");
		GameObject SSS1=GameObject.Find("7/Flag");
		GameObject SSS2=GameObject.Find("9/Flag");
		GameObject SSS3=GameObject.Find("12/Flag");
		GameObject SSS5=GameObject.Find("20/Flag");
		if(flag1 && flag1.activeSelf)
		{ transform.LookAt(FinishPoint.transform);}
		if(SSS && SSS.activeSelf ){ transform.LookAt(GameObject.Find("1").transform);}
		if(SSS1 && SSS1.activeSelf){ transform.LookAt(GameObject.Find("7").transform);}
		if(SSS2 && SSS2.activeSelf){ transform.LookAt(GameObject.Find("9").transform);}
		if(SSS3 && SSS3.activeSelf){ transform.LookAt(GameObject.Find("12").transform);}
		if(SSS5 && SSS5.activeSelf){ transform.LookAt(GameObject.Find("20").transform);}
		// Keeps the marker's x and z but sets y to 3 whatever the marker's height.
		transform.position = new Vector3(closestTransform.position.x, 3.0f, closestTransform.position.z);
		
	}
	
	/// <summary>
	/// Turns driving back on after the delay; both reset branches pass 1 s.
	/// </summary>
	private IEnumerator ResetGo(float delay)
	{
		yield return new WaitForSeconds(delay);
		RunCarCheck = true;
		
	}
	/// <summary>
	/// GetComponentsInChildren returns safePoints itself and all deeper descendants, so the parent
	/// is skipped and every other transform becomes a reset point.
	/// </summary>
	private void getPathForReset()
	{
		path_objs  = safePoints.GetComponentsInChildren<Transform>();
		path = new List<Transform>();
		foreach (Transform point in path_objs)
		{
			if (point != safePoints)
			{
				path_objs = safePoints.GetComponentsInChildren<Transform>();
				path.Add(point);
			}
		}
	}
	/// <summary>
	/// Touching a FLAG object hands it to this truck by showing flag1 and hiding the pickup.
	/// FindGameObjectWithTag only returns active objects, so GetSteer stops aiming at it.
	/// </summary>
	void OnTriggerEnter(Collider other1) 
	{
		
		if (other1.tag == "FLAG") 
		{
			flag1.SetActive(true);
			other1.gameObject.SetActive(false);
			
		}
		if (other1.tag == "GATE5") 
		{
			// Flag swaps are turned off and, with the flag, collisions with every racer are ignored
			// while the truck passes the gate; onProblemTrue restores both after 2 s.
			flagproblem=false;
			StartCoroutine(onProblemTrue());
			// Collisions are ignored only when this truck carries the flag, while the 2 s restore
			// in onProblemTrue runs either way.
			if (flag1.activeSelf) {	
				
				GameObject flagCollider= GameObject.FindGameObjectWithTag("Player");
				
				if((flagCollider) != null)
				{Physics.IgnoreCollision(this.gameObject.collider, flagCollider.collider);}
				flagCollider= GameObject.FindGameObjectWithTag("Enemy1");
				
				if((flagCollider) != null)
				{Physics.IgnoreCollision(this.gameObject.collider, flagCollider.collider);}
				flagCollider= GameObject.FindGameObjectWithTag("Enemy2");
				
				if((flagCollider) != null)
				{Physics.IgnoreCollision(this.gameObject.collider, flagCollider.collider);}
				flagCollider= GameObject.FindGameObjectWithTag("Enemy3");
				
				if((flagCollider) != null)
				{Physics.IgnoreCollision(this.gameObject.collider, flagCollider.collider);}
				flagCollider= GameObject.FindGameObjectWithTag("Enemy4");
				
				if((flagCollider) != null)
				{Physics.IgnoreCollision(this.gameObject.collider, flagCollider.collider);}
				flagCollider= GameObject.FindGameObjectWithTag("Enemy6");
				
				if((flagCollider) != null)
				{Physics.IgnoreCollision(this.gameObject.collider, flagCollider.collider);}
				// Before GameOverStart's 15 s have passed, carrying the flag through the gate does
				// nothing more.
				if (resetGAME) {
					flag1.SetActive(false);
					GameObject player = GameObject.FindGameObjectWithTag("Player");
					TruckControl playerScript = player.GetComponent<TruckControl> ();
					playerScript.ResetGame ();
				}
			}
			
			
		}
	}
	/// <summary>
	/// Passing false to IgnoreCollision turns collisions back on with the player and with each
	/// tagged truck found at that moment.
	/// </summary>
	IEnumerator onProblemTrue(){
		yield return new WaitForSeconds(2.0f);
		flagproblem=true;
		GameObject flagCollider= GameObject.FindGameObjectWithTag("Player");
		
		if((flagCollider) != null)
		{Physics.IgnoreCollision(this.gameObject.collider, flagCollider.collider,false);
		}
		flagCollider= GameObject.FindGameObjectWithTag("Enemy1");
		if((flagCollider) != null)
		{Physics.IgnoreCollision(this.gameObject.collider, flagCollider.collider,false);}
		flagCollider= GameObject.FindGameObjectWithTag("Enemy2");
		if((flagCollider) != null)
		{Physics.IgnoreCollision(this.gameObject.collider, flagCollider.collider,false);}
		flagCollider= GameObject.FindGameObjectWithTag("Enemy3");
		
		if((flagCollider) != null)
		{Physics.IgnoreCollision(this.gameObject.collider, flagCollider.collider,false);}
		flagCollider= GameObject.FindGameObjectWithTag("Enemy4");
		
		if((flagCollider) != null)
		{Physics.IgnoreCollision(this.gameObject.collider, flagCollider.collider,false);}
		flagCollider= GameObject.FindGameObjectWithTag("Enemy6");
		
		if((flagCollider) != null)
		{Physics.IgnoreCollision(this.gameObject.collider, flagCollider.collider,false);}
	}
	/// <summary>
	/// Acts as contact ends, and only while flagproblem is true and checkcheck is clear.
	/// </summary>
	void OnCollisionExit(Collision other)
	{
		if(flagproblem){
		if (other.gameObject.tag == "Player") {
			
			if (!checkcheck) {
				checkcheck = true;
				StartCoroutine("WaitDelay");
				// The accident sound plays only when "gameOn" is 1 and "sound2" is not 1.
				int aP = PlayerPrefs.GetInt ("gameOn");
				if (aP == 1) {
					int sP = PlayerPrefs.GetInt ("sound2");
					if (sP != 1) {
						GameObject forSo = GameObject.Find ("forSound");
						BGSound bgScript = forSo.GetComponent<BGSound> ();
						bgScript.playAccidentSound ();
					}
				}
				GameObject player = GameObject.FindGameObjectWithTag("Player");
				TruckControl playerScript = player.GetComponent<TruckControl> ();
				
				// Swaps the flag with the player in either direction. If neither holds it, nothing
				// changes, but the rotation check still runs.
				if (flag1.activeSelf) {
					playerScript.flag1.SetActive (true);
					flag1.SetActive (false);
				} else if (playerScript.flag1.activeSelf) {
					playerScript.flag1.SetActive (false);
					flag1.SetActive (true);
				}
				// The rotation check follows player hits only.
				this.StartCoroutine("CheckRotationByColision");
			}
			
		}
		
		if (other.gameObject.tag == "Enemy1") {
			
			if (!checkcheck) {
				checkcheck = true;
				StartCoroutine(WaitDelay());
				// Against an enemy truck, the flag moves only when this truck holds it, and only
				// toward the other truck.
				if (flag1.activeSelf) {
					
					string NameTP=other.gameObject.name;
					
					GameObject TPHit1=GameObject.Find(NameTP);
					EnemyTruckControl1 TPHit1Script=TPHit1.GetComponent<EnemyTruckControl1>();
					TPHit1Script.flag1.SetActive(true);
					flag1.SetActive(false);
				}
				
			}	 
		}
		if (other.gameObject.tag == "Enemy2") {
			
			if (!checkcheck) {
				checkcheck = true;
				StartCoroutine(WaitDelay());
				if (flag1.activeSelf) {
					
					string NameTP=other.gameObject.name;
					
					GameObject TPHit1=GameObject.Find(NameTP);
					EnemyTruckControl2 TPHit1Script=TPHit1.GetComponent<EnemyTruckControl2>();
					TPHit1Script.flag1.SetActive(true);
					flag1.SetActive(false);
				}
				
			}	 
		}
		if (other.gameObject.tag == "Enemy3") {
			
			if (!checkcheck) {
				checkcheck = true;
				StartCoroutine(WaitDelay());
				if (flag1.activeSelf) {
					
					string NameTP=other.gameObject.name;
					
					GameObject TPHit1=GameObject.Find(NameTP);
					EnemyTruckControl3 TPHit1Script=TPHit1.GetComponent<EnemyTruckControl3>();
					TPHit1Script.flag1.SetActive(true);
					flag1.SetActive(false);
				}
				
			}	 
		}
		if (other.gameObject.tag == "Enemy4") {
			
			if (!checkcheck) {
				checkcheck = true;
				StartCoroutine(WaitDelay());
				if (flag1.activeSelf) {
					
					string NameTP=other.gameObject.name;
					
					GameObject TPHit1=GameObject.Find(NameTP);
					EnemyTruckControl4 TPHit1Script=TPHit1.GetComponent<EnemyTruckControl4>();
					TPHit1Script.flag1.SetActive(true);
					flag1.SetActive(false);
				}
				
			}	 
		}
		if (other.gameObject.tag == "Enemy6") {
			
			if (!checkcheck) {
				checkcheck = true;
				StartCoroutine(WaitDelay());
				if (flag1.activeSelf) {
					
					string NameTP=other.gameObject.name;
					
					GameObject TPHit1=GameObject.Find(NameTP);
					EnemyTruckControl6 TPHit1Script=TPHit1.GetComponent<EnemyTruckControl6>();
					TPHit1Script.flag1.SetActive(true);
					flag1.SetActive(false);
				}
				
			}
		}
		
	}
	}
	/// <summary>
	/// Sets resetGAME 15 s after Start.
	/// </summary>
	IEnumerator GameOverStart()
	{
		yield return new WaitForSeconds(15);
		resetGAME = true;
	}
}
