/*
 * Drives a wheel-collider truck toward a target chosen anew each physics step, and runs a timed
 * intro that switches cameras and menus. Start launches a chain of coroutines (chooseTeam,
 * selectTeam, StartTruckCam, StartRunCam) that ends by telling the HelpRunCam on RunCamera to
 * begin its approach. RunCarCheck gates steering and driving in FixedUpdate. Collisions and
 * triggers clear it, brake the rear wheels and swap which flag object is active, and that changes
 * the next target. BigFlag then SmallFlag animate the flag image, and SmallFlag sets RunCarCheck
 * again when done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


using UnityEngine.UI;

public class HelpAutoTruck : MonoBehaviour
{

    public float speed;
    public float currentSpeed;
    public float currentsteer;
    public Vector3 centerofMass1;
    public Rigidbody rb;
    public GameObject flag1;


    public GameObject FinishPoint;

    public float maxTroque = 12f;
    public float revMaxTroque = 7f;
    /// <summary>
    /// Compared against speed, which is in km/h, not m/s.
    /// </summary>
    public float topSpeed = 70;
    public float decellarationSpeed = 5f;
    public float maxsteer = 40;

    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider RearLeftWheel;
    public WheelCollider RearRightWheel;
    public Transform FL, FR, RL, RR;
    /// <summary>
    /// While false, GetSteer and RunCar leave the wheels as last set; collision and gate handlers
    /// set it false, while SmallFlag and HelpRunCam.OkClickArrow set it true.
    /// </summary>
    public bool RunCarCheck;


    public Camera GateCam;
    public Camera smoothCam;
    public Camera TruckCam;
    public Camera GFlagCam;
    public Camera RunCam;
    public GameObject FlagImage;

    public Text FlagTXT;

    private int FlagTxtCount;

    private GameObject EnemyCar;
    private GameObject EnemyCarFlag;
    private GameObject SmashCar;


    void Start()
    {
        flagMenu.enabled = false;
        teamMenu.enabled = true;
        StartCoroutine(chooseTeam());
        // The team menu shows first, and chooseTeam starts the timed intro: about 23 seconds (5 +
        // 3 + 5 + 10) pass before RunCam takes over.
        rigidbody.centerOfMass = centerofMass1;

        smoothCam.enabled = false;
        TruckCam.enabled = false;
        GFlagCam.enabled = false;
        RunCam.enabled = false;
        GateCam.enabled = true;

        FlagImage.transform.localScale = new Vector3(0f, 0f, 0f);

        // Looked up once by name, so these objects must exist and be active when Start runs, since
        // Find skips inactive objects; EnemyCarFlag is later toggled through this cached
        // reference.
        EnemyCar = GameObject.Find("14");
        EnemyCarFlag = GameObject.Find("14/Flag");
        SmashCar = GameObject.Find("12");





    }

    void Update()
    {


    }

    void FixedUpdate()
    {
        GetSteer();
        RunCar();

    }

    void GetSteer()
    {

        // FindGameObjectWithTag returns only active objects, so once OnTriggerEnter deactivates
        // the picked-up FLAG object this is null and the fallback chain below picks the target.
        GameObject goal = GameObject.FindGameObjectWithTag("FLAG");
        float gx = 0f;
        float gz = 0f;
        if (RunCarCheck)
        {
            // Priority: a live FLAG object, else FinishPoint while flag1 shows, else EnemyCar
            // while its flag shows, else SmashCar.
            if (goal)
            {
                gx = goal.transform.position.x;
                gz = goal.transform.position.z;
            }
            else
                if (flag1.activeSelf)
                {
                    gx = FinishPoint.transform.position.x;
                    gz = FinishPoint.transform.position.z;
                }
                else if (EnemyCarFlag.activeSelf)
                {
                    gx = EnemyCar.transform.position.x;
                    gz = EnemyCar.transform.position.z;
                }
                else
                {

                    gx = SmashCar.transform.position.x;
                    gz = SmashCar.transform.position.z;

                }


            // The target is placed at the truck's own height before conversion to local space, so
            // the height difference to it is ignored.
            Vector3 rVector = transform.InverseTransformPoint(gx, transform.position.y, gz);
            // x / magnitude is the sine of the angle to the target, giving -maxsteer to maxsteer:
            // a target 10 right and 10 ahead gives 10 / 14.14 = 0.707, so 40 * 0.707 = 28.3
            // degrees; a target straight behind gives 0.
            float newsteer = (maxsteer * (rVector.x / rVector.magnitude));
            FrontLeftWheel.steerAngle = newsteer;
            FrontRightWheel.steerAngle = newsteer;
        }
    }

    void RunCar()
    {





        // m/s times 3.6 gives km/h, rounded to a whole number before the topSpeed test; this runs
        // even while RunCarCheck is false.
        speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
        speed = Mathf.Round(speed);
        if (RunCarCheck)
        {


            // At 19.5 m/s the speed becomes 70.2, rounded to 70, so the truck still drives at
            // topSpeed 70. At 19.6 m/s it becomes 70.56, rounded to 71, so torque is cut and
            // decellarationSpeed is applied as brake torque.
            if ((speed <= topSpeed))
            {
                RearLeftWheel.motorTorque = maxTroque;
                RearRightWheel.motorTorque = maxTroque;
                // Brakes must be cleared here, because the over-speed branch and the collision
                // handlers leave brake torque on.
                RearLeftWheel.brakeTorque = 0f;
                RearRightWheel.brakeTorque = 0f;

            }
            else
            {
                RearLeftWheel.motorTorque = 0f;
                RearRightWheel.motorTorque = 0f;
                RearLeftWheel.brakeTorque = decellarationSpeed;
                RearRightWheel.brakeTorque = decellarationSpeed;



            }
        }
    }



    private void OnCollisionEnter(Collision other)
    {



        if (other.gameObject.tag == "Enemy")
        {

            // A hit counts only while the enemy still shows its flag. Hiding EnemyCarFlag and
            // showing flag1 moves the flag to this truck, so GetSteer next heads to FinishPoint.
            if (EnemyCarFlag.activeSelf)
            {
                int current = PlayerPrefs.GetInt("sound2");
                if (current != 1)
                {
                    GameObject snd = GameObject.Find("forSound");
                    BGSound SFX = snd.GetComponent<BGSound>();
                    SFX.playAccidentSound();
                }
                EnemyCarFlag.SetActive(false);
                flag1.SetActive(true);
                RunCarCheck = false;
                RearLeftWheel.motorTorque = 0f;
                RearRightWheel.motorTorque = 0f;
                // A fixed brake torque of 100 holds the truck, since RunCar no longer touches the
                // wheels while RunCarCheck is false.
                RearLeftWheel.brakeTorque = 100f;
                RearRightWheel.brakeTorque = 100f;
                FrontLeftWheel.steerAngle = 0f;
                FrontRightWheel.steerAngle = 0f;
                // SmallFlag, chained from BigFlag, sets RunCarCheck back to true about four
                // seconds later.
                StartCoroutine(BigFlag());


            }
        }
        if (other.gameObject.tag == "SMASH")
        {
            int current = PlayerPrefs.GetInt("sound2");
            if (current != 1)
            {
                GameObject snd = GameObject.Find("forSound");
                BGSound SFX = snd.GetComponent<BGSound>();
                SFX.playAccidentSound();
            }
            // No BigFlag is started here, so nothing in this handler resumes driving.
            RunCarCheck = false;
            RearLeftWheel.motorTorque = 0f;
            RearRightWheel.motorTorque = 0f;
            RearLeftWheel.brakeTorque = 100f;
            RearRightWheel.brakeTorque = 100f;
            FrontLeftWheel.steerAngle = 0f;
            FrontRightWheel.steerAngle = 0f;
        }

    }



    private void OnTriggerEnter(Collider other1)
    {
        if (other1.tag == "FLAG")
        {
            // Showing flag1 and hiding the pickup makes GetSteer fall back to FinishPoint.
            flag1.SetActive(true);
            other1.gameObject.SetActive(false);
        }




        // The nested if is this check's whole body: reaching GATE1 counts only while flag1 shows.
        if (other1.tag == "GATE1")

            if (flag1.activeSelf)
            {
                RunCarCheck = false;
                RearLeftWheel.motorTorque = 0f;
                RearRightWheel.motorTorque = 0f;
                RearLeftWheel.brakeTorque = 100f;
                RearRightWheel.brakeTorque = 100f;
                StartCoroutine(BigFlag());
                // Once flag1 is hidden and no FLAG object is active, GetSteer's next target is
                // EnemyCar if its flag shows, else SmashCar.
                flag1.SetActive(false);



            }
    }






    IEnumerator chooseTeam()
    {
        yield return new WaitForSeconds(5);
        StartCoroutine(selectTeam());   
    }

    IEnumerator selectTeam()
    {
        teamSelection.Play();
        yield return new WaitForSeconds(3);
        teamSelection.Stop();
        flagMenu.enabled = true;
        teamMenu.enabled = false;

        StartCoroutine(StartTruckCam());
    }


    IEnumerator StartTruckCam()
    {
        yield return new WaitForSeconds(5);
        smoothCam.enabled = false;
        GFlagCam.enabled = false;
        RunCam.enabled = false;
        GateCam.enabled = false;
        TruckCam.enabled = true;

        StartCoroutine(StartRunCam());
    }

    IEnumerator StartRunCam()
    {
        yield return new WaitForSeconds(10);
        smoothCam.enabled = false;
        GFlagCam.enabled = false;
        GateCam.enabled = false;
        TruckCam.enabled = false;
        RunCam.enabled = true;

        // Sets Aproach1 on the HelpRunCam of the object named RunCamera, which starts that
        // camera's move toward its first target.
        GameObject moveto = GameObject.Find("RunCamera");
        HelpRunCam runCam = moveto.GetComponent<HelpRunCam>();
        runCam.Aproach1 = true;




    }
    public Canvas flagMenu;
    public Canvas teamMenu;
    public Animation teamSelection;

    IEnumerator BigFlag()
    {


        // Ten 0.05-second steps of 0.1 each bring the image to full size in about half a second,
        // and it holds there for three seconds before SmallFlag.
        float delay = 0.05f;

        FlagTxtCount = FlagTxtCount + 1;

        FlagTXT.text = string.Empty + FlagTxtCount;





        yield return new WaitForSeconds(delay);

        FlagImage.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(1f, 1f, 1f);
        yield return new WaitForSeconds(3.0f);
        StartCoroutine(SmallFlag());

    }


    IEnumerator SmallFlag()
    {


        float delay = 0.05f;


        yield return new WaitForSeconds(delay);

        FlagImage.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        yield return new WaitForSeconds(delay);
        FlagImage.transform.localScale = new Vector3(0f, 0f, 0f);

        // Driving resumes only after the shrink finishes, about four seconds after BigFlag
        // started.
        RunCarCheck = true;


    }

    public void BackClick()
    {
        Application.LoadLevel("TitleScene");

    }




}
