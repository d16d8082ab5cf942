/*
 * Drives a computer-controlled truck that chases whoever holds a flag, carries the flag to a gate,
 * and fires projectiles at nearby trucks. FixedUpdate steers the front wheels toward a target
 * chosen each step from the scene's flag state and powers the rear wheels up to a speed cap, while
 * Update refreshes the ray directions that two firing coroutines read. A once-per-second coroutine
 * counts how long the truck has been stuck or off the ground; past a limit it brakes the truck,
 * moves it to the nearest reset point and lets it drive again a second later through RunCarCheck.
 * Trigger and collision handlers pick up the flag, pass it between trucks on contact, and at the
 * gate may reset the game once the 15-second start delay has set resetGAME.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class EnemyTruckControl4 : MonoBehaviour
{
    /// <summary>
    /// Motor torque put on both rear wheels whenever the measured speed is at or under topSpeed.
    /// </summary>
    public float maxTroque = 10.0f;
    public float revMaxTroque = 7.0f;
    /// <summary>
    /// Compared against speed, which is velocity in metres per second times five, rounded, so 98
    /// corresponds to about 19.6 m/s.
    /// </summary>
    public float topSpeed = 98.0f;
    /// <summary>
    /// Used as brake torque on the rear wheels, not as a rate, whenever speed exceeds topSpeed.
    /// </summary>
    public float decellarationSpeed = 5.0f;
    /// <summary>
    /// Steering angle in degrees reached when the target lies fully to the side; other bearings
    /// scale it by the sine of the angle to the target.
    /// </summary>
    public float maxsteer = 40.0f;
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
    /// Debounce for OnCollisionExit: set on a counted contact and cleared by WaitDelay 1.5 seconds
    /// later, so any further contact in that window, with any truck, is ignored.
    /// </summary>
    private bool checkcheck;

    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider RearLeftWheel;
    public WheelCollider RearRightWheel;

    private WheelHit WheelHitRL;
    private WheelHit WheelHitRR;
    private WheelHit WheelHitFL;
    private WheelHit WheelHitFR;

    /// <summary>
    /// One counter per wheel (rear left, rear right, front left, front right), each the number of
    /// consecutive one-second checks in which that wheel found no ground.
    /// </summary>
    private int GroundHitCount1;
    private int GroundHitCount2;
    private int GroundHitCount3;
    private int GroundHitCount4;
    /// <summary>
    /// Consecutive one-second checks in which the truncated whole-number position did not change.
    /// </summary>
    private int SamePositionCount;

    private Vector3 MyLastPosition;
    private Quaternion MyRotation;

    public Transform FL;
    public Transform FR;
    public Transform RL;
    public Transform RR;
    /// <summary>
    /// Limit, in one-second checks, for both the airborne counters and SamePositionCount before a
    /// reset is forced.
    /// </summary>
    private int ResreTime = 15;
    /// <summary>
    /// Gate for RunCar; while false the drive code leaves the brakes from ResetCarEnemy in place.
    /// </summary>
    private bool RunCarCheck;

    /// <summary>
    /// Transforms under ResetPoint_4 from which ResetCarEnemy picks the nearest.
    /// </summary>
    private List<Transform> path;
    private Transform[] path_objs;
    private Transform safePoints;
    private Transform closestTransform;

    private bool resetGAME;
    /// <summary>
    /// While false, OnCollisionExit ignores all contacts; it is cleared on entering the gate and
    /// restored two seconds later by onProblemTrue.
    /// </summary>
    private bool flagproblem = true;

    private RaycastHit hit;
    public bool boosEnable;
    private Transform backMyGolly;
    private Transform myMissile;
    /// <summary>
    /// Index 0 of each array is rewritten every frame by drawRayForBullet, with a length of
    /// rayDistance.
    /// </summary>
    private Vector3[] forward = new Vector3[9];
    private Vector3[] backward = new Vector3[9];
    private int rayDistance = 80;
    private string Ename;

    void Start()
    {
        // rb is needed later by ResetCarEnemy to stop the truck's motion.
        rb = GetComponent<Rigidbody>();
        // Lowering the centre of mass 2.5 units below the body origin makes the truck harder to
        // roll over.
        centerofMass1 = new Vector3(0, -2.5f, 0);
        rigidbody.centerOfMass = centerofMass1;

        // A path starting with "/" is resolved from the scene root, so these lookups depend on a
        // top-level object named 12 with these children, not on where this script sits.
        FrontLeftWheel = transform.Find("/12/Collider/FL").collider as WheelCollider;
        FrontRightWheel = transform.Find("/12/Collider/FR").collider as WheelCollider;
        RearLeftWheel = transform.Find("/12/Collider/RL").collider as WheelCollider;
        RearRightWheel = transform.Find("/12/Collider/RR").collider as WheelCollider;

        FL = transform.Find("/12/FLTrans").transform;
        FR = transform.Find("/12/FRTrans").transform;
        RL = transform.Find("/12/RLTrans").transform;
        RR = transform.Find("/12/RRTrans").transform;
        flag1 = GameObject.Find("/12/Flag").gameObject;
        // The truck starts without the flag; whether flag1 is active is the only record of whether
        // this truck carries it.
        flag1.SetActive(false);
        FinishPoint = GameObject.Find("/gate4").gameObject;

        backMyGolly = transform.Find("/12/BackBulletPos").transform;
        myMissile = transform.Find("/12/FireAagPos").transform;

        // Baseline for the first stuck-position comparison in GroundHitCheck.
        MyLastPosition = this.gameObject.transform.position;
        MyRotation = this.gameObject.transform.rotation;
        StartCoroutine(GroundHitCheck());
        RunCarCheck = true;

        // safePoints must be set before getPathForReset, which reads its children.
        safePoints = transform.Find("/ResetPoint_4").transform;
        getPathForReset();

        // After 15 seconds resetGAME turns on, and only then can a flag-carrying pass through the
        // gate reset the game.
        StartCoroutine(GameOverStart());

        StartCoroutine(setSensorBullet());
        StartCoroutine(setSensorRocket());
    }
    /// <summary>
    /// Every half second casts rays backward from the truck's origin up to rayDistance; when one
    /// hits the player or a truck with one of the listed Enemy tags, a Goli prefab from Resources
    /// is spawned at BackBulletPos and pushed along its own forward axis with a force of 40. It
    /// loops for the life of the object.
    /// </summary>
    IEnumerator setSensorBullet()
    {
        while (true)
        {
            for (int i = 0; i < 3; i++)
            {
                if (Physics.Raycast(transform.position + new Vector3(0, 0, 0), backward[i], out hit, rayDistance))
                {
                    if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Enemy2" || hit.collider.gameObject.tag == "Enemy3" || hit.collider.gameObject.tag == "Enemy1" || hit.collider.gameObject.tag == "Enemy5" || hit.collider.gameObject.tag == "Enemy6" || hit.collider.gameObject.tag == "Player")
                    {
                        // new GameObject() leaves an empty object named "New Game Object" in the
                        // scene before the variable is reassigned; Update finds and destroys such
                        // objects, one per frame.
                        GameObject newbulet2 = new GameObject();
                        newbulet2 = Instantiate(Resources.Load("Goli") as GameObject, backMyGolly.transform.position, backMyGolly.transform.rotation) as GameObject;
                        newbulet2.rigidbody.AddForce(newbulet2.transform.forward * 40f);
                    }
                }
            }

            yield return new WaitForSeconds(0.5f);
        }
    }
    /// <summary>
    /// Same pattern as setSensorBullet, but it casts forward once every ten seconds and launches
    /// MYROCKET from FireAagPos with a force of 80.
    /// </summary>
    IEnumerator setSensorRocket()
    {
        while (true)
        {
            for (int i = 0; i < 1; i++)
            {
                if (Physics.Raycast(transform.position + new Vector3(0, 0, 0), forward[i], out hit, rayDistance))
                {
                    if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Enemy2" || hit.collider.gameObject.tag == "Enemy3" || hit.collider.gameObject.tag == "Enemy1" || hit.collider.gameObject.tag == "Enemy5" || hit.collider.gameObject.tag == "Enemy6" || hit.collider.gameObject.tag == "Player")
                    {
                        GameObject newrocket = new GameObject();
                        newrocket = Instantiate(Resources.Load("MYROCKET") as GameObject, myMissile.transform.position, myMissile.transform.rotation) as GameObject;
                        newrocket.rigidbody.AddForce(newrocket.transform.forward * 80f);
                    }
                }
            }

            yield return new WaitForSeconds(10.0f);
        }
    }
    void Update()
    {
        GameObject emptyObject = GameObject.Find("New Game Object");
        
        if (emptyObject)
        {
            Destroy(emptyObject);
        }
        // Refreshes the ray directions so the firing coroutines cast along the truck's current
        // facing.
        drawRayForBullet();
    }
    void drawRayForBullet()
    {
        forward[0] = transform.TransformDirection(Vector3.forward) * rayDistance;
        backward[0] = transform.TransformDirection(Vector3.back) * rayDistance;
        
        Debug.DrawRay(transform.position + new Vector3(0, 0, 0), forward[0], Color.magenta);
        Debug.DrawRay(transform.position + new Vector3(0, 0, 0), backward[0], Color.magenta);
    }
    void FixedUpdate()
    {
        GetSteer();
        RunCar();
    }
    /// <summary>
    /// Chooses a target point each physics step in this order: a loose object tagged FLAG; the gate
    /// if this truck carries the flag; the player if it carries the flag; otherwise whichever of
    /// the trucks named 1, 7, 9, 14 and 20 shows its flag, with later names in that list winning if
    /// several match. If nothing applies, mX and mZ stay 0 and the truck heads for world x 0, z 0.
    /// </summary>
    void GetSteer()
    {

        // With no active player, SCRIPT stays null and the check below skips the steering.
        GameObject FIND = GameObject.FindGameObjectWithTag("Player");
        TruckControl SCRIPT = FIND ? FIND.GetComponent<TruckControl>() : null;

        GameObject Find2 = GameObject.FindGameObjectWithTag("FLAG");

        if (FIND)
        {
            float mX = 0;
            float mZ = 0;
            if (Find2)
            {
                mX = Find2.transform.position.x;
                mZ = Find2.transform.position.z;
            }
            else
            {
                if (flag1.activeSelf)
                {
                    mX = FinishPoint.transform.position.x;
                    mZ = FinishPoint.transform.position.z;
                }
                else
                {
                    if (SCRIPT.flag1.activeSelf)
                    {
                        mX = FIND.transform.position.x;
                        mZ = FIND.transform.position.z;
                    }
                    else
                    {
                        // Each tag test confirms the named object is the expected kind of truck
                        // before its script class is fetched.
                        GameObject encheck1 = GameObject.Find("1");
                        GameObject encheck2 = GameObject.Find("7");
                        GameObject encheck3 = GameObject.Find("9");
                        GameObject encheck5 = GameObject.Find("14");
                        GameObject encheck6 = GameObject.Find("20");

                        if (encheck1.tag == "Enemy1")
                        {
                            EnemyTruckControl1 scrip1 = encheck1.GetComponent<EnemyTruckControl1>();
                            if (scrip1.flag1.activeSelf)
                            {
                                mX = encheck1.transform.position.x;
                                mZ = encheck1.transform.position.z;
                            }
                        }

                        if (encheck2.tag == "Enemy2")
                        {
                            EnemyTruckControl2 scrip1 = encheck2.GetComponent<EnemyTruckControl2>();
                            if (scrip1.flag1.activeSelf)
                            {
                                mX = encheck2.transform.position.x;
                                mZ = encheck2.transform.position.z;
                            }
                        }
                        if (encheck3.tag == "Enemy3")
                        {
                            EnemyTruckControl3 scrip1 = encheck3.GetComponent<EnemyTruckControl3>();
                            if (scrip1.flag1.activeSelf)
                            {
                                mX = encheck3.transform.position.x;
                                mZ = encheck3.transform.position.z;
                            }
                        }
                        if (encheck5.tag == "Enemy5")
                        {
                            EnemyTruckControl5 scrip1 = encheck5.GetComponent<EnemyTruckControl5>();
                            if (scrip1.flag1.activeSelf)
                            {
                                mX = encheck5.transform.position.x;
                                mZ = encheck5.transform.position.z;
                            }
                        }
                        if (encheck6.tag == "Enemy6")
                        {
                            EnemyTruckControl6 scrip1 = encheck6.GetComponent<EnemyTruckControl6>();
                            if (scrip1.flag1.activeSelf)
                            {
                                mX = encheck6.transform.position.x;
                                mZ = encheck6.transform.position.z;
                            }
                        }
                    }
                }
            }

            // Using this truck's own height for the target removes the height difference, so
            // localPos is the target's offset in the truck's frame, mostly horizontal.
            Vector3 localPos = transform.InverseTransformPoint(mX, transform.position.y, mZ);
            // localPos.x / magnitude is the sine of the angle between the truck's forward axis and
            // the target, so the steer is signed: a target 10 units right and 10 ahead gives 0.707
            // and 40 × 0.707 ≈ 28.3 degrees, and a target straight ahead or straight behind gives
            // about 0.
            float changeSteer = maxsteer * (localPos.x / localPos.magnitude);
            FrontLeftWheel.steerAngle = changeSteer;
            FrontRightWheel.steerAngle = changeSteer;
        }
    }

    /// <summary>
    /// Drives the rear wheels only; speed is still measured during a reset, so it stays current.
    /// </summary>
    void RunCar()
    {
        // At 19.6 m/s speed becomes 98 and the truck keeps driving; at 19.8 m/s it is 99, above
        // topSpeed, so the motor is cut and the brakes applied until it slows again.
        speed = this.GetComponent<Rigidbody>().velocity.magnitude * 5f;
        speed = Mathf.Round(speed);
        // A reset holds the truck on its brakes until ResetGo sets RunCarCheck again.
        if (!RunCarCheck) return;

        if (speed <= topSpeed)
        {
            RearLeftWheel.motorTorque = maxTroque;
            RearRightWheel.motorTorque = maxTroque;
            // Brake torque must be cleared here because ResetCarEnemy leaves 100 on the rear
            // wheels.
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
    /// Ends the 1.5-second collision debounce started in OnCollisionExit.
    /// </summary>
    IEnumerator WaitDelay()
    {
        yield return new WaitForSeconds(1.5f);
        checkcheck = false;
    }

    /// <summary>
    /// Two seconds after a contact with the player, reads the z component of the local rotation
    /// quaternion, takes its absolute value and scales it by 200. For a roll about the forward axis
    /// alone that component is sin(angle/2), so a 60-degree roll gives 0.5 and scores 100, above
    /// the threshold of 90 (about 53 degrees), and the hit is added to the Timer on PlayAreaMenu,
    /// which plays its animation.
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
        MyRoatationAmount = (MyRoatationAmount * 2f) * 100f;

        if (MyRoatationAmount > 90)
        {
            GameObject FF = GameObject.Find("PlayAreaMenu");
            Timer tt = FF.GetComponent<Timer>();
            tt.HITCOUNT++;
            tt.hitAnimationPlay();
            yield return new WaitForSeconds(5);
        }
    }

    /// <summary>
    /// Runs once a second for the object's life. Each wheel's counter resets when that wheel
    /// touches ground and grows otherwise, and the position is compared with the previous second's
    /// after truncating each axis to a whole number, so moving from x 3.2 to 3.9 still counts as
    /// not moving. Fifteen stuck checks in a row, or any one wheel off the ground for fifteen
    /// checks, triggers ResetCarEnemy, and ResetGo restores RunCarCheck a second later.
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
                GroundHitCount1 += 1;
            }

            if (RearRightWheel.GetGroundHit(out WheelHitRR))
            {
                GroundHitCount2 = 0;
            }
            else
            {
                GroundHitCount2 += 1;
            }

            if (FrontLeftWheel.GetGroundHit(out WheelHitFL))
            {
                GroundHitCount3 = 0;
            }
            else
            {
                GroundHitCount3 += 1;
            }

            if (FrontRightWheel.GetGroundHit(out WheelHitFR))
            {
                GroundHitCount4 = 0;
            }
            else
            {
                GroundHitCount4 += 1;
            }

            // The int cast truncates toward zero, so values from -0.9 to 0.9 all map to 0.
            int XX = (int)MyLastPosition.x;
            int YY = (int)MyLastPosition.y;
            int ZZ = (int)MyLastPosition.z;

            if( XX == (int) transform.position.x)
            {
                if (YY == (int)transform.position.y)
                {
                    if (ZZ == (int)transform.position.z)
                    {
                        SamePositionCount++;
                        if (SamePositionCount >= ResreTime)
                        {
                            // RunCarCheck is cleared first so RunCar does not replace the brakes
                            // set by ResetCarEnemy during the one-second hold.
                            RunCarCheck = false;
                            ResetCarEnemy();
                            StartCoroutine(ResetGo(1.0f));
                            // Counters are zeroed so the next window starts fresh from the reset
                            // point.
                            SamePositionCount = 0; GroundHitCount1 = 0;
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

            // This check also runs right after a stuck reset; because those counters were just
            // zeroed it falls to the else branch, which records the reset position as the new
            // baseline.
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
                // The baseline is updated only when no airborne reset fired this check, so in
                // normal running stuck detection compares positions one second apart.
                MyLastPosition = this.gameObject.transform.position;
                MyRotation = this.gameObject.transform.rotation;
            }
        }
    }

    /// <summary>
    /// Brakes the truck, moves it to the nearest reset point and turns it toward whoever holds a
    /// flag.
    /// </summary>
    void ResetCarEnemy()
    {
        RearLeftWheel.brakeTorque = 100f;
        RearRightWheel.brakeTorque = 100f;
        RearLeftWheel.motorTorque = 0;
        RearRightWheel.motorTorque = 0;



            // Linear search from a large starting distance; with an empty path no point is chosen
            // and closestTransform keeps its previous value.
            float distance = 1e+09f;
            Vector3 position = transform.position;
            foreach (Transform go in path)
            {
                float curDistance = Vector3.Distance(position, go.position);
                if (curDistance < distance)
                {
                    distance = curDistance;
                    closestTransform = go;
                }
            }

            // Multiplying the normalized velocity by zero stops the truck's linear motion before
            // it is moved.
            rb.velocity = rb.velocity.normalized * 0;
        GameObject enemy1 = GameObject.Find("1/Flag");
        GameObject enemy2 = GameObject.Find("7/Flag");
        GameObject enemy3 = GameObject.Find("9/Flag");
        GameObject enemy5 = GameObject.Find("14/Flag");
        GameObject enemy6 = GameObject.Find("20/Flag");

        // The checks run in sequence and each LookAt overrides the one before, so the last active
        // flag in this list decides the heading; the direction is taken from the truck's position
        // before the move below.
        if (flag1 && flag1.activeSelf)
            {
                transform.LookAt(FinishPoint.transform);
            }
        if (enemy1 && enemy1.activeSelf)
            {
                transform.LookAt(GameObject.Find("1").transform);
            }
        if (enemy2 && enemy2.activeSelf)
            {
                transform.LookAt(GameObject.Find("7").transform);
            }
        if (enemy3 && enemy3.activeSelf)
            {
                transform.LookAt(GameObject.Find("9").transform);
            }
        if (enemy5 && enemy5.activeSelf)
            {
                transform.LookAt(GameObject.Find("14").transform);
            }
        if (enemy6 && enemy6.activeSelf)
            {
                transform.LookAt(GameObject.Find("20").transform);
            }
        // Height is set to 3 whatever the reset point's own height.
        transform.position = new Vector3(closestTransform.position.x, 3, closestTransform.position.z);
    }
    /// <summary>
    /// Ends the hold; on the next FixedUpdate RunCar restores motor torque and clears the brakes as
    /// long as speed is at or under topSpeed.
    /// </summary>
    IEnumerator ResetGo(float delay)
    {
        yield return new WaitForSeconds(delay);
        RunCarCheck = true;
    }

    /// <summary>
    /// GetComponentsInChildren returns the parent itself and all active descendants at any depth,
    /// so grandchildren of ResetPoint_4 are candidates too.
    /// </summary>
    void getPathForReset()
    {
        path_objs = safePoints.GetComponentsInChildren<Transform>();
        path = new List<Transform>();
        foreach (Transform path_obj in path_objs)
        {
            // The ResetPoint_4 parent is skipped; only its children are candidates.
            if (path_obj != safePoints)
            {
                // foreach keeps enumerating the array it started with, so this reassignment does
                // not change which transforms are visited.
                path_objs = safePoints.GetComponentsInChildren<Transform>();
                path.Add(path_obj);
            }
        }
    }
    /// <summary>
    /// Handles two triggers: touching a FLAG object shows this truck's flag and hides the pickup,
    /// and entering a GATE4 trigger suspends collision handling for two seconds.
    /// </summary>
    void OnTriggerEnter(Collider other1)
    {
        if (other1.tag == "FLAG")
        {
            flag1.SetActive(true);
            other1.gameObject.SetActive(false); ;
        }

        if (other1.tag == "GATE4")
        {
            // flagproblem stays false until onProblemTrue runs, so contacts right at the gate do
            // not swap the flag.
            flagproblem = false;
            StartCoroutine(onProblemTrue());
            // Only a pass that carries the flag ignores collisions and can end the game.
            if (flag1.activeSelf)
            {
                GameObject checkEnemy1;
                checkEnemy1 = GameObject.FindGameObjectWithTag("Player");
                if (checkEnemy1)
                {
                    // FindGameObjectWithTag returns one object, so each tag's collisions are
                    // ignored for the first object found only; onProblemTrue restores these pairs
                    // two seconds later.
                    Physics.IgnoreCollision(this.gameObject.collider, checkEnemy1.collider);
                }
                checkEnemy1 = GameObject.FindGameObjectWithTag("Enemy1");
                if (checkEnemy1)
                {
                    Physics.IgnoreCollision(this.gameObject.collider, checkEnemy1.collider);
                }
                checkEnemy1 = GameObject.FindGameObjectWithTag("Enemy2");
                if (checkEnemy1)
                {
                    Physics.IgnoreCollision(this.gameObject.collider, checkEnemy1.collider);
                }
                checkEnemy1 = GameObject.FindGameObjectWithTag("Enemy3");
                if (checkEnemy1)
                {
                    Physics.IgnoreCollision(this.gameObject.collider, checkEnemy1.collider);
                }
                checkEnemy1 = GameObject.FindGameObjectWithTag("Enemy5");
                if (checkEnemy1)
                {
                    Physics.IgnoreCollision(this.gameObject.collider, checkEnemy1.collider);
                }
                checkEnemy1 = GameObject.FindGameObjectWithTag("Enemy6");
                if (checkEnemy1)
                {
                    Physics.IgnoreCollision(this.gameObject.collider, checkEnemy1.collider);
                }

                // resetGAME is set 15 seconds after Start, so an earlier pass with the flag does
                // nothing more; the flag is hidden before the player's ResetGame runs.
                if (resetGAME)
                {
                    flag1.SetActive(false);
                    GameObject Player = GameObject.FindGameObjectWithTag("Player");
                    TruckControl myScrip = Player.GetComponent<TruckControl>();
                    myScrip.ResetGame();
                }
            }
        }

    }
    /// <summary>
    /// Runs two seconds after every gate entry, with or without the flag: it re-enables
    /// OnCollisionExit handling and undoes the collision ignores, again for the first object found
    /// per tag.
    /// </summary>
    IEnumerator onProblemTrue()
    {
        yield return new WaitForSeconds(2.0f);
        flagproblem = true;
        GameObject checkEnemy;
        checkEnemy = GameObject.FindGameObjectWithTag("Player");
        if (checkEnemy)
        {
            Physics.IgnoreCollision(this.gameObject.collider, checkEnemy.collider, false);
        }

        checkEnemy = GameObject.FindGameObjectWithTag("Enemy1");
        if (checkEnemy)
        {
            Physics.IgnoreCollision(this.gameObject.collider, checkEnemy.collider, false);
        }
        checkEnemy = GameObject.FindGameObjectWithTag("Enemy2");
        if (checkEnemy)
        {
            Physics.IgnoreCollision(this.gameObject.collider, checkEnemy.collider, false);
        }
        checkEnemy = GameObject.FindGameObjectWithTag("Enemy3");
        if (checkEnemy)
        {
            Physics.IgnoreCollision(this.gameObject.collider, checkEnemy.collider, false);
        }
        checkEnemy = GameObject.FindGameObjectWithTag("Enemy5");
        if (checkEnemy)
        {
            Physics.IgnoreCollision(this.gameObject.collider, checkEnemy.collider, false);
        }
        checkEnemy = GameObject.FindGameObjectWithTag("Enemy6");
        if (checkEnemy)
        {
            Physics.IgnoreCollision(this.gameObject.collider, checkEnemy.collider, false);
        }

    }
    /// <summary>
    /// Acts when contact with another truck ends, while flagproblem is true and no contact has been
    /// counted in the last 1.5 seconds. With the player the flag moves either way: if this truck
    /// holds it the player gets it, otherwise if the player holds it this truck takes it. With
    /// another enemy truck this one can only give its flag away.
    /// </summary>
    void OnCollisionExit(Collision other)
    {
        if (flagproblem)
        {
            if (other.gameObject.tag == "Player")
            {
                if (!checkcheck)
                {
                    checkcheck = true;
                    StartCoroutine("WaitDelay");
                    // The accident sound plays only when the gameOn preference is 1 and sound2 is
                    // not 1; a missing key reads as 0.
                    int g = PlayerPrefs.GetInt("gameOn");
                    if (g == 1)
                    {
                        int d2 = PlayerPrefs.GetInt("sound2");
                        if (d2 != 1)
                        {
                            GameObject SOUNDFORENEMY = GameObject.Find("forSound");
                            BGSound playSound5 = SOUNDFORENEMY.GetComponent<BGSound>();
                            playSound5.playAccidentSound();
                        }
                    }
                    GameObject FIND = GameObject.FindGameObjectWithTag("Player");
                    TruckControl SCRIPT = FIND.GetComponent<TruckControl>();
                    // The else-if means one contact moves the flag once and never straight back.
                    if (flag1.activeSelf)
                    {
                        SCRIPT.flag1.SetActive(true);
                        flag1.SetActive(false);
                    }
                    else if (SCRIPT.flag1.activeSelf)
                    {
                        SCRIPT.flag1.SetActive(false);
                        flag1.SetActive(true);
                    }

                    // The rollover check runs only for contacts with the player.
                    StartCoroutine("CheckRotationByColision");

                }

            }

            if (other.gameObject.tag == "Enemy1")
            {
                if (!checkcheck)
                {
                    checkcheck = true;
                    StartCoroutine(WaitDelay());
                    if (flag1.activeSelf)
                    {
                        // The receiving truck's script class is chosen by its tag, one class per
                        // Enemy tag.
                        string eName = other.gameObject.name;
                        GameObject enemy1 = GameObject.Find(eName);
                        EnemyTruckControl1 scrip1 = enemy1.GetComponent<EnemyTruckControl1>();
                        scrip1.flag1.SetActive(true);
                        flag1.SetActive(false);
                    }
                }
            }
            if (other.gameObject.tag == "Enemy2")
            {
                if (!checkcheck)
                {
                    checkcheck = true;
                    StartCoroutine(WaitDelay());
                    if (flag1.activeSelf)
                    {
                        string eName = other.gameObject.name;
                        GameObject enemy1 = GameObject.Find(eName);
                        EnemyTruckControl2 scrip1 = enemy1.GetComponent<EnemyTruckControl2>();
                        scrip1.flag1.SetActive(true);
                        flag1.SetActive(false);
                    }
                }
            }
            if (other.gameObject.tag == "Enemy3")
            {
                if (!checkcheck)
                {
                    checkcheck = true;
                    StartCoroutine(WaitDelay());
                    if (flag1.activeSelf)
                    {
                        string eName = other.gameObject.name;
                        GameObject enemy1 = GameObject.Find(eName);
                        EnemyTruckControl3 scrip1 = enemy1.GetComponent<EnemyTruckControl3>();
                        scrip1.flag1.SetActive(true);
                        flag1.SetActive(false);
                    }
                }
            }
            if (other.gameObject.tag == "Enemy5")
            {
                if (!checkcheck)
                {
                    checkcheck = true;
                    StartCoroutine(WaitDelay());
                    if (flag1.activeSelf)
                    {
                        string eName = other.gameObject.name;
                        GameObject enemy1 = GameObject.Find(eName);
                        EnemyTruckControl5 scrip1 = enemy1.GetComponent<EnemyTruckControl5>();
                        scrip1.flag1.SetActive(true);
                        flag1.SetActive(false);
                    }
                }
            }
            if (other.gameObject.tag == "Enemy6")
            {
                if (!checkcheck)
                {
                    checkcheck = true;
                    StartCoroutine(WaitDelay());
                    if (flag1.activeSelf)
                    {
                        string eName = other.gameObject.name;
                        GameObject enemy1 = GameObject.Find(eName);
                        EnemyTruckControl6 scrip1 = enemy1.GetComponent<EnemyTruckControl6>();
                        scrip1.flag1.SetActive(true);
                        flag1.SetActive(false);
                    }
                }
            }

        }
    }
    /// <summary>
    /// Sets resetGAME after a fixed 15 seconds; nothing in this class clears it again.
    /// </summary>
    IEnumerator GameOverStart()
    {
        yield return new WaitForSeconds(15.0f);
        resetGAME = true;

    }
}
