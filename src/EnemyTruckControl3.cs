/*
 * Drives one computer-controlled truck in a flag-carrying race and handles its combat. Each
 * physics step, GetSteer turns the front wheels toward a target chosen from who holds a flag, and
 * RunCar drives the rear wheels up to a speed cap. Coroutines started in Start fire bullets
 * forward and rockets backward when a ray meets a tagged truck. They also respawn the truck at the
 * nearest reset point when it is stuck or a wheel stays off the ground, and they allow a game
 * reset after 15 s. Shared flags coordinate the parts: RunCarCheck pauses driving during a
 * respawn, checkcheck debounces collisions, and flagproblem suspends collision handling near the
 * gate.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class EnemyTruckControl3 : MonoBehaviour {

	public float speed;
	/// <summary>
	/// currentSpeed1, currentsteer1, currentSpeed and currentsteer are not read or written anywhere
	/// in this class.
	/// </summary>
	private float currentSpeed1;
	private float currentsteer1;
	public float currentSpeed;
	public float currentsteer;

	/// <summary>
	/// Torque goes only to the rear wheels; revMaxTroque is not used by this class.
	/// </summary>
	public float maxTroque = 10.0f;
	public float revMaxTroque = 7.0f;
	/// <summary>
	/// Compared with speed, which RunCar computes as velocity magnitude times 5, so 98 corresponds
	/// to about 19.6 m/s.
	/// </summary>
	public float topSpeed = 98.0f;
	public float decellarationSpeed = 5.0f;
	public float maxsteer = 40.0f;
	/// <summary>
	/// Counted in GroundHitCheck ticks, which are one second apart, so 15 means about 15 s stuck or
	/// with a wheel off the ground before a respawn.
	/// </summary>
	private int ResreTime = 15;

	public Vector3 centerofMass1;
	public Rigidbody rb;


	public GameObject flag1;
	public GameObject FinishPoint;
	/// <summary>
	/// Set on a collision and cleared 1.5 s later by WaitDelay, so one contact cannot trigger
	/// repeated flag swaps.
	/// </summary>
	bool checkcheck = false;
	/// <summary>
	/// False for 2 s after entering the gate trigger, during which OnCollisionExit does nothing.
	/// </summary>
	bool flagproblem = true;

	public WheelCollider FrontLeftWheel; 
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;


	WheelHit WheelHitRL ;
	WheelHit WheelHitRR ;
	WheelHit WheelHitFL ;
	WheelHit WheelHitFR ;

	int GroundHitCount1 = 0;
	int GroundHitCount2 = 0;
	int GroundHitCount3 = 0;
	int GroundHitCount4 = 0;

	/// <summary>
	/// Consecutive one-second ticks in which the truncated integer position has not changed.
	/// </summary>
	int SamePositionCount = 0;


	private Vector3 MyLastPosition = new Vector3 (0, 0, 0);
	private Quaternion MyRotation = new Quaternion (0, 0, 0, 0);

	public Transform FL;
	public Transform FR;
	public Transform RL;
	public Transform RR;


	private bool RunCarCheck = true;

	/// <summary>
	/// Children of the reset-point root, filled once by getPathForReset and scanned by
	/// ResetCarEnemy for the nearest respawn spot.
	/// </summary>
	List<Transform> path;
	private Transform[] path_objs;
	Transform safePoints; 
	Transform closestTransform;


	bool resetGAME = false;

	RaycastHit hit;

	/// <summary>
	/// Only index 0 of each array is assigned, by drawRayForBullet every frame, as a world-space
	/// ray of length rayDistance.
	/// </summary>
	Vector3[] forward = new Vector3[9];
	Vector3[] backward = new Vector3[9];
	
	/// <summary>
	/// Used both as the ray vector length and as the Raycast maximum distance.
	/// </summary>
	private int rayDistance = 80;

	public bool boosEnable = false;
	
	private Transform myGolly;
	private Transform myGolly1;
	private Transform backMyMissile;

	string Ename;

	void Start() {

		rb = GetComponent<Rigidbody>();
		// Lowering the center of mass by 0.45 units makes the truck less prone to rolling over in
		// turns.
		centerofMass1 = new Vector3(0.0f, -0.45f, 0.0f);
		GetComponent<Rigidbody>().centerOfMass = centerofMass1;

		// Parts are looked up by fixed scene paths under "/9", so the hierarchy must keep these
		// names.
		FrontLeftWheel = this.transform.Find("/9/Collider/FL").collider as WheelCollider;
		FrontRightWheel = this.transform.Find("/9/Collider/FR").collider as WheelCollider;
		RearLeftWheel = this.transform.Find("/9/Collider/RL").collider as WheelCollider;
		RearRightWheel = this.transform.Find("/9/Collider/RR").collider as WheelCollider;
		FL = this.transform.Find("/9/FLTrans").transform;
		FR = this.transform.Find("/9/FRTrans").transform;
		RL = this.transform.Find("/9/RLTrans").transform;
		RR = this.transform.Find("/9/RRTrans").transform;

		flag1 = GameObject.Find("/9/Flag");
		flag1.SetActive (false);

		FinishPoint = GameObject.Find("/gate3");

		myGolly = this.transform.Find ("/9/BulletPos").transform;
		myGolly1 = this.transform.Find ("/9/BulletPos1").transform;

		backMyMissile = this.transform.Find ("/9/BackRocketPos").transform;

		// Recorded before GroundHitCheck starts, so the first stuck comparison is made against the
		// spawn position.
		MyLastPosition = gameObject.transform.position;
		MyRotation = gameObject.transform.rotation;
		
		StartCoroutine (GroundHitCheck ());
		
		RunCarCheck = true;

		// getPathForReset must run after safePoints is found. GroundHitCheck waits 1 s before its
		// first check, so path is already filled when ResetCarEnemy can first run.
		safePoints = this.transform.Find("/ResetPoint_3");
		getPathForReset();

		StartCoroutine(GameOverStart());

		StartCoroutine(setSensorBullet());
		StartCoroutine(setSensorRocket());
	}

	/// <summary>
	/// Every 0.5 s, casts rays from 2.1 units above the truck. If one hits a listed truck tag, it
	/// spawns two "Goli" prefabs from Resources at the two muzzle points and pushes each forward
	/// with force 40.
	/// </summary>
	IEnumerator setSensorBullet(){
		while (true) {
			for (int i = 0; i < 3; i++) {
				if (Physics.Raycast (transform.position + new Vector3 (0, 2.1f, 0), forward [i], out hit, rayDistance)) {
					
					if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Enemy2" || hit.collider.gameObject.tag == "Enemy1" || hit.collider.gameObject.tag == "Enemy4" || hit.collider.gameObject.tag == "Enemy5" || hit.collider.gameObject.tag == "Enemy6" || hit.collider.gameObject.tag == "Player") {
						// new GameObject() leaves an empty object with Unity's default name "New
						// Game Object" until it is overwritten; Update finds and destroys such
						// objects one per frame.
						GameObject newbulet = new GameObject ();
						newbulet = Instantiate (Resources.Load ("Goli") as GameObject, myGolly.transform.position, myGolly.transform.rotation) as GameObject;
						newbulet.rigidbody.AddForce (newbulet.transform.forward * 40);

						GameObject newbulet1 = new GameObject ();
						newbulet1 = Instantiate (Resources.Load ("Goli") as GameObject, myGolly1.transform.position, myGolly1.transform.rotation) as GameObject;
						newbulet1.rigidbody.AddForce (newbulet1.transform.forward * 40);
					}
					
				}
			}
			yield return new WaitForSeconds(.5f);		

		}
	}

	/// <summary>
	/// Same pattern as setSensorBullet but looking backward every 4 s: one "MYROCKET" prefab from
	/// BackRocketPos, pushed with force 80.
	/// </summary>
	IEnumerator setSensorRocket(){
		while (true) {
			for (int i = 0; i < 1; i++) {
				if (Physics.Raycast (transform.position + new Vector3 (0, 2.1f, 0), backward [i], out hit, rayDistance)) {
					
					if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Enemy2" || hit.collider.gameObject.tag == "Enemy1" || hit.collider.gameObject.tag == "Enemy4" || hit.collider.gameObject.tag == "Enemy5" || hit.collider.gameObject.tag == "Enemy6" || hit.collider.gameObject.tag == "Player") {
						GameObject newrocket1 = new GameObject ();
						newrocket1 = Instantiate (Resources.Load ("MYROCKET") as GameObject, backMyMissile.transform.position, backMyMissile.transform.rotation) as GameObject;
						newrocket1.rigidbody.AddForce (newrocket1.transform.forward * 80);
					}
					
				}
			}
			
			yield return new WaitForSeconds(4f);		
			
		}
	}

	void Update(){

		// Removes the empty objects the sensor coroutines create with new GameObject().
		// GameObject.Find returns a single match, so at most one is destroyed per frame.
		GameObject extra = GameObject.Find("New Game Object");
		if (extra) {
			Destroy(extra);		
		}
		drawRayForBullet();
	}

	void drawRayForBullet(){
		forward[0] = transform.TransformDirection(Vector3.forward)*rayDistance;	
		backward[0] = transform.TransformDirection(Vector3.back)*rayDistance;
		Debug.DrawRay(transform.position + new Vector3(0,2.1f,0),forward[0], Color.magenta);	
		Debug.DrawRay(transform.position + new Vector3(0,2.1f,0),backward[0], Color.magenta);	
	}

	/// <summary>
	/// Steering is applied before torque, so each physics step uses the current target.
	/// </summary>
	void FixedUpdate() {

		GetSteer ();
		RunCar ();	

	}
	
	/// <summary>
	/// Target priority: a loose FLAG pickup, then the finish gate if this truck holds the flag,
	/// then the player if the player holds it, then any listed enemy holding it. Among enemies,
	/// each later match overwrites the earlier one, so "20" wins over "1" if both hold a flag. With
	/// no holder, the target stays at (0, 0).
	/// </summary>
	void GetSteer(){

		GameObject myPlayer=GameObject.FindGameObjectWithTag("Player");
	
		TruckControl NavScript = myPlayer ? myPlayer.GetComponent<TruckControl>() : null;
		GameObject FlagPlayer = GameObject.FindGameObjectWithTag("FLAG");

		// Without a "Player" object, steering is left unchanged from the previous step.
		if (myPlayer) {

			float x_Target,z_Target;

			if(FlagPlayer){
				x_Target=FlagPlayer.transform.position.x;
				z_Target=FlagPlayer.transform.position.z;	
			}else if(flag1.activeSelf){
				x_Target=FinishPoint.transform.position.x;
				z_Target=FinishPoint.transform.position.z;
			
			}else if(NavScript.flag1.activeSelf){
				x_Target=myPlayer.transform.position.x;
				z_Target=myPlayer.transform.position.z;	
			}else{

				GameObject enemy1 = GameObject.Find("1");
				GameObject enemy2 = GameObject.Find("7");
				GameObject enemy4 = GameObject.Find("12");
				GameObject enemy5 = GameObject.Find("14");
				GameObject enemy6 = GameObject.Find("20");


				x_Target = 0;
				z_Target = 0;
				if (enemy1.tag == "Enemy1") {
					EnemyTruckControl1 NavScript1 = enemy1.GetComponent<EnemyTruckControl1> ();

					if (NavScript1.flag1.activeSelf) {
						x_Target = enemy1.transform.position.x;
						z_Target = enemy1.transform.position.z;	
					}
				}

				if (enemy2.tag == "Enemy2") {
					EnemyTruckControl2 NavScript2 = enemy2.GetComponent<EnemyTruckControl2> ();
					
					if (NavScript2.flag1.activeSelf) {
						x_Target = enemy2.transform.position.x;
						z_Target = enemy2.transform.position.z;	
					}
				}

				if (enemy4.tag == "Enemy4") {
					EnemyTruckControl4 NavScript4 = enemy4.GetComponent<EnemyTruckControl4> ();
					
					if (NavScript4.flag1.activeSelf) {
						x_Target = enemy4.transform.position.x;
						z_Target = enemy4.transform.position.z;	
					}
				}

				if (enemy5.tag == "Enemy5") {
					EnemyTruckControl5 NavScript5 = enemy5.GetComponent<EnemyTruckControl5> ();
					
					if (NavScript5.flag1.activeSelf) {
						x_Target = enemy5.transform.position.x;
						z_Target = enemy5.transform.position.z;	
					}
				}

				if (enemy6.tag == "Enemy6") {
					EnemyTruckControl6 NavScript6 = enemy6.GetComponent<EnemyTruckControl6> ();
					
					if (NavScript6.flag1.activeSelf) {
						x_Target = enemy6.transform.position.x;
						z_Target = enemy6.transform.position.z;	
					}
				}
			}

			// The target is placed at the truck's own height, so the local offset lies in the
			// horizontal plane.
			Vector3 relativePos = transform.InverseTransformPoint(new Vector3(x_Target, transform.position.y, z_Target));
			// x over magnitude is the sine of the angle to the target. For a target 45° to the
			// right it is about 0.707, giving 40 × 0.707 ≈ 28.3°. A target straight ahead or
			// straight behind gives 0.
			float newSteer = maxsteer * (relativePos.x / relativePos.magnitude);
			FrontLeftWheel.steerAngle = newSteer ;
			FrontRightWheel.steerAngle = newSteer ;		
		}		
		
	}
	
	void RunCar() {

		// The speed scale is ×5, rounded. At 20 m/s speed is 100, which exceeds topSpeed 98 and
		// brakes with decellarationSpeed; at 19 m/s speed is 95, so the truck keeps driving.
		speed = rigidbody.velocity.magnitude*5;
		speed = Mathf.Round (speed); 
		// A reset holds the truck on its brakes until ResetGo sets RunCarCheck again.
		if (!RunCarCheck) return;
		if (speed <= topSpeed) {
			
			RearLeftWheel.motorTorque = maxTroque ;
			RearRightWheel.motorTorque = maxTroque ;
			RearLeftWheel.brakeTorque = 0.0f ;
			RearRightWheel.brakeTorque = 0.0f ;
			
		} else {
			
			RearLeftWheel.motorTorque = 0.0f ;
			RearRightWheel.motorTorque = 0.0f ;
			
			RearLeftWheel.brakeTorque = decellarationSpeed;
			RearRightWheel.brakeTorque = decellarationSpeed;

		}
	}

	/// <summary>
	/// Ends the collision debounce window opened in OnCollisionExit.
	/// </summary>
	IEnumerator WaitDelay() {
		yield return new WaitForSeconds(1.5f);
		checkcheck = false;
	}
	
	/// <summary>
	/// Two seconds after a player collision, reads the z component of the local rotation quaternion
	/// and scales its absolute value by 200. The test passes when |z| &gt; 0.45, which for a pure
	/// roll is about 53.5°. The hit is then counted on the PlayAreaMenu Timer and its animation is
	/// played.
	/// </summary>
	IEnumerator CheckRotationByColision(){
		float MyRoatationAmount = 0.0f;
		yield return new WaitForSeconds(2);
		MyRoatationAmount = transform.localRotation.z;
		
		if(MyRoatationAmount<0.0f)
		{
			MyRoatationAmount *=-1;
		}
		
		MyRoatationAmount = MyRoatationAmount*2.0f*100;
		if(MyRoatationAmount > 90.0f)
		{
			GameObject FF =  GameObject.Find("PlayAreaMenu");
			Timer tt = FF.GetComponent<Timer>();
			tt.HITCOUNT++;
			tt.hitAnimationPlay();
			yield return new WaitForSeconds(5);

		}		
	}
	
	/// <summary>
	/// Runs once a second for the life of the truck. Each wheel counter resets on ground contact
	/// and grows otherwise. A separate counter grows while the truck stays in the same integer
	/// cell; reaching ResreTime in either case triggers a respawn.
	/// </summary>
	IEnumerator GroundHitCheck()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);


			if(RearLeftWheel.GetGroundHit( out WheelHitRL ))
			{
				GroundHitCount1=0;	
			}
			else
			{
				GroundHitCount1+=1;
			}
			
			if(RearRightWheel.GetGroundHit( out WheelHitRR ))
			{
				GroundHitCount2 =0;
			}
			else
			{
				GroundHitCount2+=1;
			}
			
			if(FrontLeftWheel.GetGroundHit( out WheelHitFL ))
			{
				GroundHitCount3 = 0;
			}
			else
			{
				GroundHitCount3+=1;
			}
			
			if(FrontRightWheel.GetGroundHit (out WheelHitFR))
			{
				GroundHitCount4 = 0;
			
			}
			else
			{
				GroundHitCount4+=1;
			}
			
			
			// Casting to int truncates toward zero, so 3.1 and 3.9 fall in the same cell, and so
			// do -0.5 and 0.5. Movement within one unit therefore still counts as standing still.
			int XX = (int)MyLastPosition.x ;
			int YY = (int)MyLastPosition.y;
			int ZZ = (int)MyLastPosition.z;

			
			
			if((int)XX == (int)transform.position.x)
			{
				if((int)YY == (int)transform.position.y)
				{
					if((int)ZZ == (int)transform.position.z)
					{
						
						// The count only grows if all three axes match; a change on any axis
						// resets it below.
						SamePositionCount +=1;
						if(SamePositionCount >= ResreTime)
						{
							RunCarCheck = false;							
							ResetCarEnemy();
							StartCoroutine(ResetGo (1)); 
							SamePositionCount =0;
							GroundHitCount1 = 0;
							GroundHitCount2 = 0;
							GroundHitCount3 = 0;
							GroundHitCount4 = 0;
						}
					}else{
						SamePositionCount = 0;
					}
				}else{
					SamePositionCount = 0;
				}
			}else{
				SamePositionCount = 0;
			}
			
			// After a stuck respawn, the counters are already zero, so this test fails and the
			// else branch records the new position. After an airborne respawn, the else branch is
			// skipped for that tick.
			if( GroundHitCount4 >= ResreTime ||  GroundHitCount3 >= ResreTime ||  GroundHitCount2 >= ResreTime || 	GroundHitCount1 >= ResreTime)
			{
				RunCarCheck = false;
				StartCoroutine(ResetGo (1));				
				ResetCarEnemy();
				GroundHitCount1 = 0;
				GroundHitCount2 = 0;
				GroundHitCount3 = 0;
				GroundHitCount4 = 0;
				SamePositionCount = 0;
				
			}
			else
			{
				MyLastPosition = gameObject.transform.position;
				MyRotation =	gameObject.transform.rotation;
			}	
			
			
		}
	}
	
	
	
	
	/// <summary>
	/// Brakes the truck and finds the nearest reset point by a linear distance scan. It then stops
	/// the motion and faces the finish gate if this truck holds the flag, or any enemy truck that
	/// holds one, with later matches overriding earlier ones. Finally it moves the truck to that
	/// point at height 3.
	/// </summary>
	void ResetCarEnemy(){
		
		// RunCar returns early while RunCarCheck is false, so this braking stays in effect until
		// ResetGo resumes driving.
		RearLeftWheel.brakeTorque = 100;
		RearRightWheel.brakeTorque = 100;
		RearLeftWheel.motorTorque = 0;
		RearRightWheel.motorTorque = 0;
		
		// Starting value larger than any expected distance, so the first reset point always
		// becomes the candidate.
		float distance = 1000000000.0f;
		Vector3 position = transform.position;
		foreach(Transform t in path){
			float curDistance = Vector3.Distance(position, t.position);
			if(curDistance < distance){
				distance = curDistance;
				closestTransform = t; 
			}
			
		}
		
		
		// Zeroes linear velocity; angular velocity is not changed.
		rb.velocity = rb.velocity.normalized*0.0f;
		GameObject eFlag1 = GameObject.Find("1/Flag");
		GameObject eFlag2 = GameObject.Find("7/Flag");
		GameObject eFlag3 = GameObject.Find("12/Flag");
		GameObject eFlag4 = GameObject.Find("14/Flag");
		GameObject eFlag5 = GameObject.Find("20/Flag");
		
		if(flag1 && flag1.activeSelf==true){

			transform.LookAt(FinishPoint.transform);
		}
		
		if(eFlag1 && eFlag1.activeSelf==true){
			transform.LookAt(GameObject.Find("1").transform);
		}
		
		if(eFlag2 && eFlag2.activeSelf==true){
			transform.LookAt(GameObject.Find("7").transform);
		}
		
		if(eFlag3 && eFlag3.activeSelf==true){
			transform.LookAt(GameObject.Find("12").transform);
		}
		
		if(eFlag4 && eFlag4.activeSelf==true){
			transform.LookAt(GameObject.Find("14").transform);
		}
		
		if(eFlag5 && eFlag5.activeSelf==true){
			transform.LookAt(GameObject.Find("20").transform);
		}
		
		
		// LookAt runs before this move, so the facing is computed from where the truck stood
		// before the teleport.
		transform.position = new Vector3(closestTransform.position.x,3,closestTransform.position.z);
	}
	
	/// <summary>
	/// Called with a delay of 1, so the truck sits braked for one second after a respawn.
	/// </summary>
	IEnumerator ResetGo	(float delay) {
		yield return new WaitForSeconds(delay);
		
		RunCarCheck = true;
		
	}
	
	
	/// <summary>
	/// Collects every transform under the reset-point root. GetComponentsInChildren includes the
	/// root itself, which the check skips.
	/// </summary>
	void getPathForReset(){
		
		path_objs = safePoints.GetComponentsInChildren<Transform>();
		path = new List<Transform> ();
		// path keeps the children in hierarchy order; when distances tie, the earlier one is
		// chosen.
		foreach(Transform path_obj in path_objs){
			if(path_obj!=safePoints){
				
				path_objs = safePoints.GetComponentsInChildren<Transform>();
				path.Add(path_obj);
			}
		}
		
	}
	
	void OnTriggerEnter (Collider other1) {

		// Picking up the loose flag shows this truck's flag and hides the pickup, which also makes
		// GetSteer stop targeting it.
		if(other1.tag=="FLAG")
		{
			flag1.SetActive(true);
			other1.gameObject.SetActive(false);
		}

		
		// Reaching the gate with the flag disables collisions with every other truck. onProblemTrue
		// turns them back on 2 s later, so the truck can pass through the gate crowd.
		if (other1.tag == "GATE3") {
			flagproblem=false;
			StartCoroutine(onProblemTrue());
			if(flag1.activeSelf){
				GameObject Player =  GameObject.FindGameObjectWithTag("Player");
				
				if(Player){
					Physics.IgnoreCollision(gameObject.collider, Player.collider);
				}
				
				Player =  GameObject.FindGameObjectWithTag("Enemy1");
				
				if(Player){
					Physics.IgnoreCollision(gameObject.collider, Player.collider);
				}
				
				Player =  GameObject.FindGameObjectWithTag("Enemy2");
				
				if(Player){
					Physics.IgnoreCollision(gameObject.collider, Player.collider);
				}
				
				Player =  GameObject.FindGameObjectWithTag("Enemy4");
				
				if(Player){
					Physics.IgnoreCollision(gameObject.collider, Player.collider);
				}
				
				Player =  GameObject.FindGameObjectWithTag("Enemy5");
				
				if(Player){
					Physics.IgnoreCollision(gameObject.collider, Player.collider);
				}
				
				Player =  GameObject.FindGameObjectWithTag("Enemy6");
				
				if(Player){
					Physics.IgnoreCollision(gameObject.collider, Player.collider);
				}
				

				// resetGAME becomes true only 15 s after Start, so reaching the gate earlier keeps
				// the flag and does not reset the game.
				if(resetGAME == true){
					flag1.SetActive(false);
					
					GameObject myPlayer=GameObject.FindGameObjectWithTag("Player");
					
					TruckControl NavScript = myPlayer.GetComponent<TruckControl>();
					NavScript.ResetGame();

				}
			}
		}
		
	}


	/// <summary>
	/// Restores collisions with the same six tags that OnTriggerEnter ignored. Trucks spawned in
	/// between, or found under another tag, are not affected.
	/// </summary>
	IEnumerator onProblemTrue() {
		yield return new WaitForSeconds(2);
		flagproblem=true;

		GameObject Player =  GameObject.FindGameObjectWithTag("Player");
		
		if(Player){
			Physics.IgnoreCollision(gameObject.collider, Player.collider,false);
		}
		
		Player =  GameObject.FindGameObjectWithTag("Enemy1");
		
		if(Player){
			Physics.IgnoreCollision(gameObject.collider, Player.collider,false);
		}
		
		Player =  GameObject.FindGameObjectWithTag("Enemy2");
		
		if(Player){
			Physics.IgnoreCollision(gameObject.collider, Player.collider,false);
		}
		
		Player =  GameObject.FindGameObjectWithTag("Enemy4");
		
		if(Player){
			Physics.IgnoreCollision(gameObject.collider, Player.collider,false);
		}
		
		Player =  GameObject.FindGameObjectWithTag("Enemy5");
		
		if(Player){
			Physics.IgnoreCollision(gameObject.collider, Player.collider,false);
		}
		
		Player =  GameObject.FindGameObjectWithTag("Enemy6");
		
		if(Player){
			Physics.IgnoreCollision(gameObject.collider, Player.collider,false);
		}
		
	}

	
	/// <summary>
	/// Runs when contact ends, and only outside the 2 s gate window and the 1.5 s debounce. With
	/// the player, the flag swaps in either direction. With an enemy truck, this truck can only
	/// hand its flag over.
	/// </summary>
	void OnCollisionExit (Collision other) {
		
		
		if(flagproblem==true){	
			// The player branch is a separate if, but it sets checkcheck, so the enemy chain below
			// cannot also fire on the same call.
			if (other.gameObject.tag == "Player" && checkcheck == false) {
				checkcheck = true;
				StartCoroutine("WaitDelay");
				int soundStatus = PlayerPrefs.GetInt("gameOn");
				// The accident sound plays only when "gameOn" is 1 and "sound2" is anything other
				// than 1.
				if(soundStatus == 1){
					int playSound = PlayerPrefs.GetInt("sound2");
					if(playSound!=1){
						GameObject FF =  GameObject.Find("forSound");
						BGSound tt = FF.GetComponent<BGSound>();
						tt.playAccidentSound();
					}
				}
				
				GameObject Player =  GameObject.FindGameObjectWithTag("Player");
				
				TruckControl NavScript = Player.GetComponent<TruckControl>();
				
				// If neither truck holds a flag, nothing changes.
				if(flag1.activeSelf)
				{
					NavScript.flag1.SetActive(true);					
					flag1.SetActive(false);
				}else if(NavScript.flag1.activeSelf)
				{
					NavScript.flag1.SetActive(false);					
					flag1.SetActive(true);
				}
				
				StartCoroutine("CheckRotationByColision");
				
				
			}	
			
			if (other.gameObject.tag == "Enemy1" && checkcheck == false) {
				checkcheck = true;
				StartCoroutine(WaitDelay());
				
				if(flag1.activeSelf)
				{
					// The other truck is looked up again by name, so its name must match the
					// object that owns the EnemyTruckControl component.
					string eName = other.gameObject.name;		
					GameObject EnemyCar =  GameObject.Find(eName);
					
					EnemyTruckControl1 NavScript = EnemyCar.GetComponent<EnemyTruckControl1>();
					
					NavScript.flag1.SetActive(true);
					flag1.SetActive(false);	
				}
				
			}else if (other.gameObject.tag == "Enemy2" && checkcheck == false) {
				checkcheck = true;
				StartCoroutine(WaitDelay());
				
				if(flag1.activeSelf)
				{
					string eName = other.gameObject.name;		
					GameObject EnemyCar =  GameObject.Find(eName);
					
					EnemyTruckControl2 NavScript = EnemyCar.GetComponent<EnemyTruckControl2>();
					
					NavScript.flag1.SetActive(true);
					flag1.SetActive(false);	
				}
				
			}else if (other.gameObject.tag == "Enemy4" && checkcheck == false) {
				checkcheck = true;
				StartCoroutine(WaitDelay());
				
				if(flag1.activeSelf)
				{
					string eName = other.gameObject.name;		
					GameObject EnemyCar =  GameObject.Find(eName);
					
					EnemyTruckControl4 NavScript = EnemyCar.GetComponent<EnemyTruckControl4>();
					
					NavScript.flag1.SetActive(true);
					flag1.SetActive(false);	
				}
				
			}else if (other.gameObject.tag == "Enemy5" && checkcheck == false) {
				checkcheck = true;
				StartCoroutine(WaitDelay());
				
				if(flag1.activeSelf)
				{
					string eName = other.gameObject.name;		
					GameObject EnemyCar =  GameObject.Find(eName);
					
					EnemyTruckControl5 NavScript = EnemyCar.GetComponent<EnemyTruckControl5>();
					
					NavScript.flag1.SetActive(true);
					flag1.SetActive(false);	
				}
				
			}else if (other.gameObject.tag == "Enemy6" && checkcheck == false) {
						checkcheck = true;
				StartCoroutine(WaitDelay());
						
						if(flag1.activeSelf)
						{
							string eName = other.gameObject.name;		
							GameObject EnemyCar =  GameObject.Find(eName);
							
							EnemyTruckControl6 NavScript = EnemyCar.GetComponent<EnemyTruckControl6>();
							
							NavScript.flag1.SetActive(true);
							flag1.SetActive(false);	
						}
						
					}
			}
		
	}


	/// <summary>
	/// Enables the gate-triggered game reset 15 s after this truck starts.
	/// </summary>
	IEnumerator GameOverStart(){

		yield return new WaitForSeconds (15);
		resetGAME = true;

	}
	
}
