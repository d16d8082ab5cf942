/*
 * Drives an AI truck that steers toward a flag pickup, the finish gate, or whichever truck carries
 * the flag, and fires rockets at trucks found by rays ahead of and behind it. Start finds the
 * wheels, the flag, the muzzles and the respawn points by fixed scene paths. It then starts three
 * coroutines: a once-a-second stuck-or-airborne watchdog, a 3-second rocket sensor, and a
 * 15-second timer that arms resetGAME. Each physics step, GetSteer turns the front wheels toward
 * the chosen target and RunCar drives the rear wheels while RunCarCheck is set. Flag ownership
 * moves between trucks in OnCollisionExit and OnTriggerEnter, with checkcheck and flagproblem
 * limiting when a swap can happen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyTruckControl2 : MonoBehaviour
{
	public float speed;

	private float currentSpeed1;
	private float currentsteer1;
	public float currentSpeed;
	public float currentsteer;
	public Vector3 centerofMass1;
	public Rigidbody rb;

	public GameObject flag1;
	public GameObject FinishPoint;
	/// <summary>
	/// Set by the first counted collision exit and cleared by WaitDelay 1.5 s later, so at most one
	/// flag swap happens per 1.5 s window.
	/// </summary>
	private bool checkcheck = false;

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;

	WheelHit WheelHitRL;
	WheelHit WheelHitRR;
	WheelHit WheelHitFL;
	WheelHit WheelHitFR;
	/// <summary>
	/// Counts of consecutive one-second checks in which the RL, RR, FL and FR wheel (in that order)
	/// had no ground contact. Reaching ResreTime on any one of them triggers a respawn.
	/// </summary>
	int GroundHitCount1 = 0;
	int GroundHitCount2 = 0;
	int GroundHitCount3 = 0;
	int GroundHitCount4 = 0;
	/// <summary>
	/// Consecutive checks in which the integer-truncated position did not change.
	/// </summary>
	int SamePositionCount = 0;
	Vector3 MyLastPosition;
	Quaternion MyRotation;

	public Transform FL;
	public Transform FR;
	public Transform RL;
	public Transform RR;

	/// <summary>
	/// While false, RunCar returns before touching wheel torque, so the brakes set by ResetCarEnemy
	/// stay applied.
	/// </summary>
	private bool RunCarCheck = false;
	/// <summary>
	/// Child transforms of ResetPoint_2. The nearest one becomes the respawn spot.
	/// </summary>
	List<Transform> path;
	Transform[] path_objs;
	Transform safePoints;
	Transform closestTransform;

	/// <summary>
	/// Becomes true 15 s after Start. After that, crossing GATE2 with the flag ends the round
	/// through the player's ResetGame.
	/// </summary>
	bool resetGAME = false;

	RaycastHit hit;
	public bool boosEnable;

	Transform myMissile;
	Transform backMyMissile;
	string Ename;

	/// <summary>
	/// topSpeed is compared with speed, which is the rigidbody's velocity magnitude times 5,
	/// rounded.
	/// </summary>
	public float maxTroque = 10f;
	public float revMaxTroque = 7f;
	public float topSpeed = 98f;
	public float decellarationSpeed = 5f;
	public float maxsteer = 40f;

	/// <summary>
	/// Threshold in one-second watchdog ticks, so 15 means roughly 15 s stuck or with a wheel off
	/// the ground.
	/// </summary>
	int ResreTime = 15;

	/// <summary>
	/// False for 2 s after passing GATE2. OnCollisionExit ignores every collision while it is
	/// false.
	/// </summary>
	bool flagproblem = true;

	/// <summary>
	/// Only index 0 is filled (by drawRayForBullet) and read (by setSensorRocket). It holds a world
	/// direction already scaled by rayDistance.
	/// </summary>
	Vector3[] forward = new Vector3[9];
	Vector3[] backward = new Vector3[9];

	int rayDistance = 80;

	private void Start()
	{

		rb = GetComponent<Rigidbody>();
		centerofMass1 = new Vector3(0, -2.4f, 0);
		GetComponent<Rigidbody>().centerOfMass = centerofMass1;
		// Paths starting with "/" are resolved from the scene root, not from this transform, so
		// these lookups depend on the scene hierarchy rather than on where this script sits.
		FrontLeftWheel = transform.Find("/7/Collider/FL").collider as WheelCollider;
		FrontRightWheel = transform.Find("/7/Collider/FR").collider as WheelCollider;
		RearLeftWheel = transform.Find("/7/Collider/RL").collider as WheelCollider;
		RearRightWheel = transform.Find("/7/Collider/RR").collider as WheelCollider;

		FL = transform.Find("/7/FLTrans").transform;
		FR = transform.Find("/7/FRTrans").transform;
		RL = transform.Find("/7/RLTrans").transform;
		RR = transform.Find("/7/RRTrans").transform;

		flag1 = GameObject.Find("/7/Flag").gameObject;
		flag1.SetActive(false);
		FinishPoint = GameObject.Find("/gate2").gameObject;

		myMissile = transform.Find("/7/RocketPos").transform;

		backMyMissile = transform.Find("/7/BackRocketPos").transform;

		// Baseline for the watchdog's first position comparison.
		MyLastPosition = this.gameObject.transform.position;
		MyRotation = this.gameObject.transform.rotation;
		// GroundHitCheck waits 1 s before its first check, so getPathForReset below has filled
		// path before any respawn can read it.
		StartCoroutine(GroundHitCheck());

		RunCarCheck = true;
		safePoints = transform.Find("/ResetPoint_2").transform;
		getPathForReset();
		StartCoroutine(GameOverStart());
		StartCoroutine(setSensorRocket());
	}

	/// <summary>
	/// Every 3 s, casts one forward ray from 0.3 units below the truck's origin and one backward
	/// ray from 0.75 units below. If the first thing hit carries one of the listed truck tags, it
	/// spawns MYROCKET at the matching muzzle and pushes it with force 100 along the rocket's own
	/// forward axis.
	/// </summary>
	IEnumerator setSensorRocket()
	{
		while (true)
		{
			// Runs once, for x = 0 only.
			for (int x = 0; x < 1; x++)
			{
				if (Physics.Raycast(transform.position + new Vector3(0, -0.3f, 0), forward[x], out hit, rayDistance))
				{
					if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Enemy1" || hit.collider.gameObject.tag == "Enemy3" || hit.collider.gameObject.tag == "Enemy4" || hit.collider.gameObject.tag == "Enemy5" || hit.collider.gameObject.tag == "Enemy6" || hit.collider.gameObject.tag == "Player")
					{

						// new GameObject() adds an empty scene object named "New Game Object".
						// Instantiate then replaces the reference, and Update removes such objects
						// one per frame.
						GameObject Rocket = new GameObject();
						Rocket = Instantiate(Resources.Load("MYROCKET") as GameObject, myMissile.transform.position, myMissile.transform.rotation) as GameObject;
						Rocket.rigidbody.AddForce(Rocket.transform.forward * 100);
					}
				}
			}
			for (int x = 0; x < 1; x++)
			{
				if (Physics.Raycast(transform.position + new Vector3(0, -0.75f, 0), backward[x], out hit, rayDistance))
				{
					if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Enemy1" || hit.collider.gameObject.tag == "Enemy3" || hit.collider.gameObject.tag == "Enemy4" || hit.collider.gameObject.tag == "Enemy5" || hit.collider.gameObject.tag == "Enemy6" || hit.collider.gameObject.tag == "Player")
					{
						GameObject Rocket = new GameObject();
						Rocket = Instantiate(Resources.Load("MYROCKET") as GameObject, backMyMissile.transform.position, backMyMissile.transform.rotation) as GameObject;
						Rocket.rigidbody.AddForce(Rocket.transform.forward * 100);
					}
				}
			}
			yield return new WaitForSeconds(3.0f);
		}
	}

	/// <summary>
	/// GameObject.Find returns only one match, so each frame destroys at most one leftover empty
	/// object made by setSensorRocket.
	/// </summary>
	private void Update()
	{
		GameObject OBJ = GameObject.Find("New Game Object");
		if (OBJ) Destroy(OBJ);
		drawRayForBullet();
	}

	/// <summary>
	/// Recomputes the ray directions every frame so the sensor follows the truck's current heading.
	/// DrawRay only shows in the Scene view.
	/// </summary>
	void drawRayForBullet()
	{
		forward[0] = transform.TransformDirection(Vector3.forward) * rayDistance;
		backward[0] = transform.TransformDirection(Vector3.back) * rayDistance;
		Debug.DrawRay(transform.position + new Vector3(0, 0, 0), forward[0], Color.magenta);
		Debug.DrawRay(transform.position + new Vector3(0, 0, 0), backward[0], Color.magenta);
	}

	/// <summary>
	/// Steering is set before torque in each physics step.
	/// </summary>
	private void FixedUpdate()
	{
		GetSteer();
		RunCar();
	}

	/// <summary>
	/// Chooses a target in priority order. A FLAG pickup that still exists wins. Next comes the
	/// finish gate if this truck carries the flag, then the player if the player carries it. After
	/// that come the enemy trucks named 1, 9, 12, 14 and 20, where a later match overwrites an
	/// earlier one. If none applies, lookX and lookZ stay 0 and the truck heads for world x=0, z=0.
	/// Nothing changes when no Player exists.
	/// </summary>
	private void GetSteer()
	{
		GameObject Player = GameObject.FindGameObjectWithTag("Player");
		TruckControl Script = Player ? Player.GetComponent<TruckControl>() : null;
		GameObject FLAG = GameObject.FindGameObjectWithTag("FLAG");

		if (Player)
		{
			float lookX = 0;
			float lookZ = 0;
			if (FLAG)
			{
				lookX = FLAG.transform.position.x;
				lookZ = FLAG.transform.position.z;
			}
			else if (flag1.activeSelf == true)
			{
				lookX = FinishPoint.transform.position.x;
				lookZ = FinishPoint.transform.position.z;
			}
			else if (Script.flag1.activeSelf == true)
			{
				lookX = Player.transform.position.x;
				lookZ = Player.transform.position.z;
			}
			//Enemy FLag Process
			else
			{
				GameObject Enemy = GameObject.Find("1");
				GameObject Enemy3 = GameObject.Find("9");
				GameObject Enemy4 = GameObject.Find("12");
				GameObject Enemy5 = GameObject.Find("14");
				GameObject Enemy6 = GameObject.Find("20");
				// The tag check confirms the named object has the expected tag before its
				// controller script is fetched.
				if (Enemy.tag == "Enemy1")
				{
					EnemyTruckControl1 Script1 = Enemy.GetComponent<EnemyTruckControl1>();
					if (Script1.flag1.activeSelf == true)
					{
						lookX = Enemy.transform.position.x;
						lookZ = Enemy.transform.position.z;
					}
				}

				if (Enemy3.tag == "Enemy3")
				{
					EnemyTruckControl3 Script3 = Enemy3.GetComponent<EnemyTruckControl3>();
					if (Script3.flag1.activeSelf == true)
					{
						lookX = Enemy3.transform.position.x;
						lookZ = Enemy3.transform.position.z;
					}
				}
				if (Enemy4.tag == "Enemy4")
				{
					EnemyTruckControl4 Script4 = Enemy4.GetComponent<EnemyTruckControl4>();
					if (Script4.flag1.activeSelf == true)
					{
						lookX = Enemy4.transform.position.x;
						lookZ = Enemy4.transform.position.z;
					}
				}

				if (Enemy5.tag == "Enemy5")
				{
					EnemyTruckControl5 Script5 = Enemy5.GetComponent<EnemyTruckControl5>();
					if (Script5.flag1.activeSelf == true)
					{
						lookX = Enemy5.transform.position.x;
						lookZ = Enemy5.transform.position.z;
					}
				}
				if (Enemy6.tag == "Enemy6")
				{
					EnemyTruckControl6 Script6 = Enemy6.GetComponent<EnemyTruckControl6>();
					if (Script6.flag1.activeSelf == true)
					{
						lookX = Enemy6.transform.position.x;
						lookZ = Enemy6.transform.position.z;
					}
				}
			}

			// The target is lifted to the truck's own height so the local vector is close to
			// horizontal. x divided by the magnitude is the sine of the bearing. For example, a
			// local (10, 0, 10) gives 0.707, and with maxsteer 40 that is 28.3 degrees. A target
			// straight ahead or straight behind gives 0.
			Vector3 localVector = transform.InverseTransformPoint(lookX, transform.position.y, lookZ);
			float newSteer = maxsteer * (localVector.x / localVector.magnitude);

			FrontLeftWheel.steerAngle = newSteer;
			FrontRightWheel.steerAngle = newSteer;
		}
	}


	private void RunCar()
	{
		// For example, 20 m/s gives speed 100, which is above topSpeed 98, so the else branch
		// brakes with torque 5 and cuts the motor. Speed is computed before the RunCarCheck return
		// so it stays current during a reset.
		speed = GetComponent<Rigidbody>().velocity.magnitude * 5;
		speed = Mathf.Round(speed);
		// A reset holds the truck on its brakes until ResetGo sets RunCarCheck again.
		if (!RunCarCheck) return;
		// This branch also sets brakeTorque back to 0, replacing the 100 that ResetCarEnemy
		// applied.
		if (speed <= topSpeed)
		{
			RearLeftWheel.motorTorque = maxTroque;
			RearRightWheel.motorTorque = maxTroque;
			RearLeftWheel.brakeTorque = 0;
			RearRightWheel.brakeTorque = 0;
		}
		else
		{
			RearLeftWheel.motorTorque = 0;
			RearRightWheel.motorTorque = 0;
			RearLeftWheel.brakeTorque = decellarationSpeed;
			RearRightWheel.brakeTorque = decellarationSpeed;

		}

	}



	/// <summary>
	/// Ends the lockout begun when checkcheck was set.
	/// </summary>
	IEnumerator WaitDelay()
	{
		yield return new WaitForSeconds(1.5f);

		checkcheck = false;
	}



	/// <summary>
	/// After 2 s, reads the z component of the local rotation quaternion, which is not an angle.
	/// That value is made positive and multiplied by 200. The result passes 90 when |z| &gt; 0.45,
	/// which for a pure roll about z is about 53.5 degrees. In that case the truck counts a hit on
	/// the Timer of PlayAreaMenu and plays its hit animation.
	/// </summary>
	IEnumerator CheckRotationByColision()
	{
		float MyRoatationAmount = 0;
		yield return new WaitForSeconds(2.0f);
		MyRoatationAmount = transform.localRotation.z;
		if (MyRoatationAmount < 0)
		{
			MyRoatationAmount *= -1;
		}
		MyRoatationAmount = MyRoatationAmount * 2 * 100;
		if (MyRoatationAmount > 90)
		{
			GameObject FF = GameObject.Find("PlayAreaMenu");
			Timer tt = FF.GetComponent<Timer>();
			tt.HITCOUNT++;
			tt.hitAnimationPlay();
			yield return new WaitForSeconds(5.0f);
		}
	}



	/// <summary>
	/// Once per second, updates the four wheel-contact counters and the stillness counter. Either
	/// respawn trigger stops driving, teleports through ResetCarEnemy, schedules ResetGo(1 s) and
	/// zeroes all counters.
	/// </summary>
	IEnumerator GroundHitCheck()
	{
		while (true)
		{
			yield return new WaitForSeconds(1.0f);

			if (RearLeftWheel.GetGroundHit(out WheelHitRL))
			{
				GroundHitCount1 = 0;

			}
			else
			{
				GroundHitCount1++;
			}
			if (RearRightWheel.GetGroundHit(out WheelHitRR))
			{
				GroundHitCount2 = 0;

			}
			else
			{
				GroundHitCount2++;
			}

			if (FrontLeftWheel.GetGroundHit(out WheelHitFL))
			{
				GroundHitCount3 = 0;

			}
			else
			{
				GroundHitCount3++;
			}
			if (FrontRightWheel.GetGroundHit(out WheelHitFR))
			{
				GroundHitCount4 = 0;

			}
			else
			{
				GroundHitCount4++;
			}
			// The cast truncates toward zero, so movement inside the same whole-unit cell counts
			// as standing still. For example, x values of 3.2 and 3.9 both give 3.
			int XX = (int)MyLastPosition.x;
			int YY = (int)MyLastPosition.y;
			int ZZ = (int)MyLastPosition.z;
			if (XX == (int)transform.position.x)
			{
				if (YY == (int)transform.position.y)
				{
					if (ZZ == (int)transform.position.z)
					{
						SamePositionCount++;
						if (SamePositionCount >= ResreTime)
						{
							RunCarCheck = false;
							ResetCarEnemy();
							StartCoroutine(ResetGo(1.0f));
							SamePositionCount = 0;
							GroundHitCount1 = 0;
							GroundHitCount2 = 0;
							GroundHitCount3 = 0;
							GroundHitCount4 = 0;


						}
					}
					else
					{
						SamePositionCount = 0;
					}
				}
				else
				{
					SamePositionCount = 0;
				}
			}
			else
			{
				SamePositionCount = 0;
			}

			if (GroundHitCount4 >= ResreTime || GroundHitCount3 >= ResreTime || GroundHitCount2 >= ResreTime || GroundHitCount1 >= ResreTime)
			{
				RunCarCheck = false;
				StartCoroutine(ResetGo(1.0f));
				ResetCarEnemy();
				GroundHitCount1 = 0;
				GroundHitCount2 = 0;
				GroundHitCount3 = 0;
				GroundHitCount4 = 0;
				SamePositionCount = 0;
			}
			else
			{
				// The baseline only advances on ticks without an airborne reset. After a stuck
				// reset it takes the teleported position, because the counters were just cleared.
				MyLastPosition = this.gameObject.transform.position;
				MyRotation = this.gameObject.transform.rotation;
			}
		}
	}



	/// <summary>
	/// Brakes hard with torque 100, cuts the motor and zeroes the linear velocity. It then picks
	/// the path point with the smallest straight-line distance and moves the truck there. If path
	/// is empty, closestTransform keeps whatever it held before.
	/// </summary>
	void ResetCarEnemy()
	{
		RearLeftWheel.brakeTorque = 100;
		RearRightWheel.brakeTorque = 100;
		RearLeftWheel.motorTorque = 0;
		RearRightWheel.motorTorque = 0;

		float closestDistance = 1e+9f;
		Vector3 position = transform.position;
		foreach (Transform tr in path)
		{
			float currentDistance = Vector3.Distance(position, tr.position);
			if (currentDistance < closestDistance)
			{
				closestDistance = currentDistance;
				closestTransform = tr;
			}
		}

		// Multiplying by 0 gives a zero vector. Only linear velocity is cleared.
		rb.velocity = rb.velocity.normalized * 0;

		GameObject Enemy = GameObject.Find("1/Flag");
		GameObject Enemy3 = GameObject.Find("9/Flag");
		GameObject Enemy4 = GameObject.Find("12/Flag");
		GameObject Enemy5 = GameObject.Find("14/Flag");
		GameObject Enemy6 = GameObject.Find("20/Flag");

		// These LookAt calls run in order, so the last active flag wins, with truck 20 checked
		// last. Facing is computed from the position before the teleport on the last line.
		if (flag1 && flag1.activeSelf)
		{
			transform.LookAt(FinishPoint.transform);
		};
		if (Enemy && Enemy.activeSelf)
		{
			transform.LookAt(GameObject.Find("1").transform);
		}

		if (Enemy3 && Enemy3.activeSelf)
		{
			transform.LookAt(GameObject.Find("9").transform);
		}
		if (Enemy4 && Enemy4.activeSelf)
		{
			transform.LookAt(GameObject.Find("12").transform);
		}

		if (Enemy5 && Enemy5.activeSelf)
		{
			transform.LookAt(GameObject.Find("14").transform);
		}

		if (Enemy6 && Enemy6.activeSelf)
		{
			transform.LookAt(GameObject.Find("20").transform);
		}
		// Keeps the nearest point's x and z but always uses a height of 3.
		transform.position = new Vector3(closestTransform.position.x, 3f, closestTransform.position.z);

	}

	/// <summary>
	/// Re-enables driving after the delay. The next RunCar below topSpeed then releases the reset
	/// brakes.
	/// </summary>
	IEnumerator ResetGo(float delay)
	{
		yield return new WaitForSeconds(delay);
		RunCarCheck = true;
	}
	void getPathForReset()
	{
		// GetComponentsInChildren includes the ResetPoint_2 root itself. The check below excludes
		// it, so only its child points are respawn candidates.
		path_objs = safePoints.GetComponentsInChildren<Transform>();

		path = new List<Transform>();

		foreach (Transform path_obj in path_objs)
		{
			if (path_obj != safePoints)
			{
				path_objs = safePoints.GetComponentsInChildren<Transform>();

				path.Add(path_obj);

			}
		}
	}



	/// <summary>
	/// Touching a FLAG pickup shows this truck's flag and deactivates the pickup. GetSteer's tag
	/// search skips inactive objects, so the truck stops chasing the pickup.
	/// </summary>
	void OnTriggerEnter(Collider other1)
	{
		if (other1.tag == "FLAG")
		{
			flag1.SetActive(true);
			other1.gameObject.SetActive(false);
		}

		if (other1.tag == "GATE2")
		{
			// Passing through the gate disables flag swaps and, with the flag, ignores collisions
			// with all trucks for 2 seconds. onProblemTrue restores both afterward.
			flagproblem = false;
			// onProblemTrue restores flagproblem and collisions 2 s later.
			StartCoroutine(onProblemTrue());
			if (flag1.activeSelf)
			{
				GameObject Player = GameObject.FindGameObjectWithTag("Player");
				if (Player) Physics.IgnoreCollision(gameObject.collider, Player.collider);
				Player = GameObject.FindGameObjectWithTag("Enemy1");
				if (Player) Physics.IgnoreCollision(gameObject.collider, Player.collider);
				Player = GameObject.FindGameObjectWithTag("Enemy3");
				if (Player) Physics.IgnoreCollision(gameObject.collider, Player.collider);
				Player = GameObject.FindGameObjectWithTag("Enemy4");
				if (Player) Physics.IgnoreCollision(gameObject.collider, Player.collider);
				Player = GameObject.FindGameObjectWithTag("Enemy5");
				if (Player) Physics.IgnoreCollision(gameObject.collider, Player.collider);
				Player = GameObject.FindGameObjectWithTag("Enemy6");
				if (Player) Physics.IgnoreCollision(gameObject.collider, Player.collider);

				// Only possible once GameOverStart has run its 15 s.
				if (resetGAME == true)
				{
					flag1.SetActive(false);
					GameObject Player1 = GameObject.FindGameObjectWithTag("Player");
					TruckControl Script = Player1.GetComponent<TruckControl>();
					Script.ResetGame();
				}
			}
		}
	}
	/// <summary>
	/// Passing false to IgnoreCollision turns contact back on with each tagged truck found.
	/// </summary>
	IEnumerator onProblemTrue()
	{
		yield return new WaitForSeconds(2.0f);
		flagproblem = true;
		GameObject Player = GameObject.FindGameObjectWithTag("Player");
		if (Player) Physics.IgnoreCollision(gameObject.collider, Player.collider, false);
		Player = GameObject.FindGameObjectWithTag("Enemy1");
		if (Player) Physics.IgnoreCollision(gameObject.collider, Player.collider, false);
		Player = GameObject.FindGameObjectWithTag("Enemy3");
		if (Player) Physics.IgnoreCollision(gameObject.collider, Player.collider, false);
		Player = GameObject.FindGameObjectWithTag("Enemy4");
		if (Player) Physics.IgnoreCollision(gameObject.collider, Player.collider, false);
		Player = GameObject.FindGameObjectWithTag("Enemy5");
		if (Player) Physics.IgnoreCollision(gameObject.collider, Player.collider, false);
		Player = GameObject.FindGameObjectWithTag("Enemy6");
		if (Player) Physics.IgnoreCollision(gameObject.collider, Player.collider, false);
	}

	/// <summary>
	/// Acts when contact ends, not when it starts. The first matching branch sets checkcheck, so
	/// the later branches in the same call are skipped.
	/// </summary>
	void OnCollisionExit(Collision other)
	{
		if (flagproblem)
		{
			if (other.gameObject.tag == "Player" && checkcheck == false)
			{
				checkcheck = true;
				StartCoroutine("WaitDelay");

				// The crash sound plays only when gameOn is 1 and sound2 is not 1.
				int gameson = PlayerPrefs.GetInt("gameOn");

				if (gameson == 1)
				{
					int soundoff = PlayerPrefs.GetInt("sound2");
					if (soundoff != 1)
					{
						GameObject ss = GameObject.Find("forSound");
						BGSound script = ss.GetComponent<BGSound>();
						script.playAccidentSound();
					}

				}
				GameObject Player = GameObject.FindGameObjectWithTag("Player");
				TruckControl Script = Player.GetComponent<TruckControl>();
				// With the player, the flag moves in both directions: whoever holds it loses it to
				// the other.
				if (flag1.activeSelf == true)
				{
					Script.flag1.SetActive(true);
					flag1.SetActive(false);
				}
				else if (Script.flag1.activeSelf == true)
				{
					Script.flag1.SetActive(false);
					flag1.SetActive(true);
				}

				StartCoroutine("CheckRotationByColision");
			}

			// With enemy trucks, this truck only gives its flag away and never takes one.
			if (other.gameObject.tag == "Enemy1" && checkcheck == false)
			{
				checkcheck = true;
				StartCoroutine(WaitDelay());
				if (flag1.activeSelf == true)
				{
					string eName = other.gameObject.name;
					GameObject Enemy = GameObject.Find(eName);
					EnemyTruckControl1 Script = Enemy.GetComponent<EnemyTruckControl1>();
					Script.flag1.SetActive(true);
					flag1.SetActive(false);
				}
			}
			//if collision done with E3
			if (other.gameObject.tag == "Enemy3" && checkcheck == false)
			{
				checkcheck = true;
				StartCoroutine(WaitDelay());
				if (flag1.activeSelf == true)
				{
					string eName = other.gameObject.name;
					GameObject Enemy = GameObject.Find(eName);
					EnemyTruckControl3 Script = Enemy.GetComponent<EnemyTruckControl3>();
					Script.flag1.SetActive(true);
					flag1.SetActive(false);
				}
			}
			if (other.gameObject.tag == "Enemy4" && checkcheck == false)
			{
				checkcheck = true;
				StartCoroutine(WaitDelay());
				if (flag1.activeSelf == true)
				{
					string eName = other.gameObject.name;
					GameObject Enemy = GameObject.Find(eName);
					EnemyTruckControl4 Script = Enemy.GetComponent<EnemyTruckControl4>();
					Script.flag1.SetActive(true);
					flag1.SetActive(false);
				}
			}
			if (other.gameObject.tag == "Enemy5" && checkcheck == false)
			{
				checkcheck = true;
				StartCoroutine(WaitDelay());
				if (flag1.activeSelf == true)
				{
					string eName = other.gameObject.name;
					GameObject Enemy = GameObject.Find(eName);
					EnemyTruckControl5 Script = Enemy.GetComponent<EnemyTruckControl5>();
					Script.flag1.SetActive(true);
					flag1.SetActive(false);
				}
			}
			if (other.gameObject.tag == "Enemy6" && checkcheck == false)
			{
				checkcheck = true;
				StartCoroutine(WaitDelay());
				if (flag1.activeSelf == true)
				{
					string eName = other.gameObject.name;
					GameObject Enemy = GameObject.Find(eName);
					EnemyTruckControl6 Script = Enemy.GetComponent<EnemyTruckControl6>();
					Script.flag1.SetActive(true);
					flag1.SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// Arms resetGAME 15 s after Start.
	/// </summary>
	IEnumerator GameOverStart()
	{
		yield return new WaitForSeconds(15.0f);
		resetGAME = true;
	}
}
