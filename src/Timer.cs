/*
 * Runs the in-level HUD and weapon firing for whichever vehicle the stored "truckSelected111"
 * preference names. Start reads that preference once to show the matching weapon icons, cache the
 * vehicle's root object and mount transforms, apply liveries through selectFlag, and run
 * shootPressDown1 once. Later button handlers read the same preference again to choose a firing
 * path. Update redraws the level clock and score text every frame. Gun fire runs as named
 * coroutines that shootPressDown starts and shootPressUp stops. The booster handlers switch
 * TruckControl's boost on, and a timed coroutine switches it off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

public Text timer;
/// <summary>
/// While true, Update rewrites the clock text every frame; Start sets it to true, and nothing in
/// this class clears it.
/// </summary>
public bool timeron = false;
/// <summary>
/// Twelve material sets. selectFlag gives one of them to the chosen vehicle's renderer according to
/// the "symbol" preference, and gives m1–m5 or m7–m11 to the other five renderers.
/// </summary>
public Material[] m1;
public Material[] m2;
public Material[] m3;
public Material[] m4;
public Material[] m5;
public Material[] m6;
public Material[] m7;
public Material[] m8;
public Material[] m9;
public Material[] m10;
public Material[] m11;
public Material[] m12;

/// <summary>
/// One renderer per vehicle: selection 0 paints r1, selection 1 paints r2, and so on up to
/// selection 4 painting r5; any other selection value paints r6.
/// </summary>
public Renderer r1;
public Renderer r2;
public Renderer r3;
public Renderer r4;
public Renderer r5;
public Renderer r6;

	/// <summary>
	/// Update shows COIN_COUNT * 10 + HITCOUNT * 30 as the score and FLAG_COUNT as it stands; this
	/// class only reads these counts.
	/// </summary>
	public int COIN_COUNT;
	public int COIN_COUNT1;
	public int FLAG_COUNT;
	public int HITCOUNT;
	public Text  coinTXT;
	public Text  flagTXT;
	/// <summary>
	/// Written by Update from the time since level load, as whole minutes and the remaining whole
	/// seconds.
	/// </summary>
	public int seconds;
	public int minutes;
	/// <summary>
	/// Boosts left. boosterTrigger spends one, and bosterManage shows the count and sets the button
	/// and isBooster from it.
	/// </summary>
	public int boosterCount;
 	public Button booster;

	/// <summary>
	/// The selected vehicle's root object, found by name in Start. The booster code reads its
	/// TruckControl, so it must be set before boosterTrigger runs.
	/// </summary>
	public GameObject go;
	public Animation hitPlay;

	public Text bosterText;
	/// <summary>
	/// Mirrors boosterCount &gt;= 1 and is kept by bosterManage; boosterTrigger returns early while
	/// it is false.
	/// </summary>
	public bool isBooster;

	public Texture volOnIcon;
	public Texture volOffIcon;
	public RawImage OnOff;


	/// <summary>
	/// Its texture is set to point30 or point200 just before hitPlay plays.
	/// </summary>
	public RawImage plusPoint;
	public Texture point30;
	public Texture point200;


	 /// <summary>
	 /// Front and back gun mounts. Start fills only those the selected vehicle has and leaves the
	 /// rest null, so each gun coroutine must only run for a selection that fills every mount it
	 /// reads; shootPressDown's mapping keeps to that.
	 /// </summary>
	 private Transform myGolly;
	 private Transform myGolly1;

	 private Transform backMyGolly;
	 private Transform backMyGolly1;


	 /// <summary>
	 /// Rocket mounts, filled by Start the same way: selection 1 fills myMissile and backMyMissile,
	 /// selection 2 only backMyMissile, selection 3 only myMissile, and selection 5 all five.
	 /// </summary>
	 private Transform myMissile;
	 private Transform myMissile1;
	 private Transform myMissile2;
	 private Transform myMissile3;

	 private Transform backMyMissile;

	public RawImage bullet;
    public RawImage rocket;

    public GameObject muzzle;
    /// <summary>
    /// Muzzle flash materials. Each flash takes one at random, so the array needs at least one
    /// entry.
    /// </summary>
    public Material[] materials;
    /// <summary>
    /// Each shot sets this to Time.time + 1 / rate; with the default rate of 2 that is half a
    /// second ahead.
    /// </summary>
    private float nextMuzzleFlashTime;
    public float rate = 2.0f;
    /// <summary>
    /// Rocket button. shootPressDown1 disables it after each launch, and MlanRockectLaunch enables
    /// it again 3 s later.
    /// </summary>
    public Button RocketBT;

    
    

 	/// <summary>
 	/// Sets up the booster UI, clock, livery and weapon icons, and caches mounts for the stored
 	/// selection. It then syncs the sound icon and runs one rocket launch. The mount lookups must
 	/// finish before shootPressDown1 runs, because it reads them.
 	/// </summary>
 	void Start () {

		// bosterManage recomputes isBooster from boosterCount right away, and the button follows it.
		isBooster = false;

		bosterManage ();

		// Replaces the reference with the Text component on the same object, so the assigned
		// object must carry one.
		timer = timer.GetComponent<Text>();
		timeron = true;

		selectFlag ();

		booster.interactable = isBooster;


		// PlayerPrefs.GetInt returns 0 when the key is missing, so an unset selection is treated
		// as vehicle 0.
		int  tructSelected = PlayerPrefs.GetInt("truckSelected111");
		
		if(tructSelected == 0)
		{
			

			// An icon shown alone sits at pivot y -1.4. When both are shown, as for selections 2
			// and 3, the bullet takes -1.4 and the rocket takes -2.5.
			bullet.rectTransform.pivot = new Vector2(1.3f,-1.4f);
			rocket.rectTransform.pivot = new Vector2(1.3f,-2.5f);
			rocket.enabled = false;
			bullet.enabled = true;
			
	
			// Finds the vehicle's root object by name and caches the four gun mounts that
			// oneClickShootTruck1 fires from.
			go=GameObject.Find("1");
			myGolly =transform.Find("/1/BulletPos").transform;
			myGolly1 =transform.Find("/1/BulletPos1").transform;
			backMyGolly = transform.Find("/1/BackBulletPos").transform;
			backMyGolly1 =transform.Find("/1/BackBulletPos1").transform;
		}
		else if(tructSelected == 1)
		{
			bullet.rectTransform.pivot = new Vector2(1.3f,-2.5f);
			rocket.rectTransform.pivot = new Vector2(1.3f,-1.4f);
			rocket.enabled = true;
			bullet.enabled = false;
		

			// Rocket-only vehicle: caches the front and back rocket mounts used by the selection-1
			// branch of shootPressDown1; no gun mounts are cached.
			go=GameObject.Find("7");
			myMissile=transform.Find("/7/RocketPos").transform;
			backMyMissile=transform.Find("/7/BackRocketPos").transform;
		}
		else if(tructSelected == 2)
		{
			bullet.rectTransform.pivot = new Vector2(1.3f,-1.4f);
			rocket.rectTransform.pivot = new Vector2(1.3f,-2.5f);
			rocket.enabled = true;
			bullet.enabled = true;
			
			
			// Caches two front guns for oneClickShootTruck3 plus the back rocket mount for
			// shootPressDown1.
			go=GameObject.Find("9");
			myGolly =transform.Find("/9/BulletPos").transform;
			myGolly1 =transform.Find("/9/BulletPos1").transform;
			backMyMissile=transform.Find("/9/BackRocketPos").transform;
		}
		
		else if(tructSelected == 3)
		{
			bullet.rectTransform.pivot = new Vector2(1.3f,-1.4f);
			rocket.rectTransform.pivot = new Vector2(1.3f,-2.5f);
			rocket.enabled = true;
			bullet.enabled = true;
			
	
			// Caches one back gun for oneClickShootTruck4 and the mount that the selection-3
			// branch of shootPressDown1 launches from.
			go=GameObject.Find("12");
			backMyGolly = transform.Find("/12/BackBulletPos").transform;
			myMissile = transform.Find("/12/FireAagPos").transform;
		}
		else if(tructSelected == 4)
		{
			bullet.rectTransform.pivot = new Vector2(1.3f,-1.4f);
			rocket.rectTransform.pivot = new Vector2(1.3f,-2.5f);
			rocket.enabled = false;
			bullet.enabled = true;
			
		
			// Caches the same four gun mount names as vehicle 0, fired by oneClickShootTruck5.
			go=GameObject.Find("14");
			myGolly =transform.Find("/14/BulletPos").transform;
			myGolly1 =transform.Find("/14/BulletPos1").transform;
			backMyGolly = transform.Find("/14/BackBulletPos").transform;
			backMyGolly1 =transform.Find("/14/BackBulletPos1").transform;
		}
		else if(tructSelected == 5)
		{
			bullet.rectTransform.pivot = new Vector2(1.3f,-2.5f);
			rocket.rectTransform.pivot = new Vector2(1.3f,-1.4f);
			rocket.enabled = true;
			bullet.enabled = false;
	
			
			// Caches four front rocket mounts, one of which shootPressDown1 picks at random per
			// launch, plus a back mount.
			go=GameObject.Find("20");
			myMissile= transform.Find("/20/RocketPos").transform;
			myMissile1=transform.Find("/20/RocketPos1").transform;
			myMissile2= transform.Find("/20/RocketPos2").transform;
			myMissile3= transform.Find("/20/RocketPos3").transform;
			backMyMissile=transform.Find("/20/BackRocketPos").transform;
		}

		// Sets the sound icon from the stored state, then runs one rocket launch. For selections 0
		// and 4, which have no rocket branch, that only plays the sound and starts the button
		// cooldown.
		volumeTexture1 ();
		shootPressDown1 ();

	}



/// <summary>
/// Changes the icon only. A stored "soundImage" of 1 shows volOffIcon, and any other value,
/// including a missing key read as 0, shows volOnIcon. An object named "forSound" with a BGSound
/// must exist, or the GetComponent call throws.
/// </summary>
public void volumeTexture1(){


    GameObject gameControllerObject = GameObject.Find("forSound");
    BGSound gameControllerScript = gameControllerObject.GetComponent<BGSound>();
       int soundPlayOrStop = PlayerPrefs.GetInt("soundImage");

 
       if(soundPlayOrStop!=1){
           OnOff.texture = volOnIcon;
       }else{
           OnOff.texture = volOffIcon;
       }
   }
/// <summary>
/// Toggles background music using the "sound1" key. A value of 0 or a missing key stops the music
/// and stores 1; any other value plays it and stores 0. "soundImage" gets the same value so
/// volumeTexture1 shows the matching icon later, and both branches store 1 in "allSound".
/// </summary>
public void musicOnOff(){
       int soundPlayOrStop = PlayerPrefs.GetInt("sound1");;


       if(soundPlayOrStop==0){
		   GameObject gameControllerObject = GameObject.Find("forSound");
		   BGSound gameControllerScript = gameControllerObject.GetComponent<BGSound>();
	
		   gameControllerScript.bgStop();
	
		   OnOff.texture = volOffIcon;
		  PlayerPrefs.SetInt("sound1", 1);
		  PlayerPrefs.SetInt("allSound", 1);
		  PlayerPrefs.SetInt("soundImage", 1);

	   }else{
		   GameObject gameControllerObject = GameObject.Find("forSound");
		   BGSound gameControllerScript = gameControllerObject.GetComponent<BGSound>();
	
		  gameControllerScript.bgPlay();
		   OnOff.texture = volOnIcon;
		   PlayerPrefs.SetInt("sound1", 0);
		  PlayerPrefs.SetInt("allSound", 1);
		  PlayerPrefs.SetInt("soundImage", 0);

	   }
   }
    /// <summary>
    /// Runs every frame: updates the clock, the score and flag texts, and removes one stray empty
    /// object.
    /// </summary>
    void Update(){

    	if (timeron)
		{
			// Example: 125.7 s since load gives 125.7 / 60 = 2.095, truncated to 2, and 125.7 % 60
			// = 5.7, truncated to 5, shown as "02:05".
			minutes = (int)(Time.timeSinceLevelLoad  / 60f);
			seconds = (int)(Time.timeSinceLevelLoad % 60f);
			timer.text = minutes.ToString("00") + ":" + seconds.ToString("00");
		}

    // The score is derived, not stored: 4 coins and 2 hits show 4 * 10 + 2 * 30 = 100.
    coinTXT.text = string.Empty + (COIN_COUNT*10 +HITCOUNT*30);
    flagTXT.text = string.Empty + FLAG_COUNT;

     // Each parameterless new GameObject() in the firing code creates an object with Unity's
     // default name "New Game Object". Find returns only one match, so at most one is destroyed
     // per frame.
     GameObject emptyObject = GameObject.Find("New Game Object");
     if(emptyObject){
     Destroy(emptyObject);}
    }

        /// <summary>
        /// Gun loop for selection 0. Every 0.1 s it fires one bullet and one muzzle flash from each
        /// of four mounts, front two then back two, about 40 bullets a second. It loops until
        /// shootPressUp stops it by name, which works because shootPressDown starts it with the
        /// same string.
        /// </summary>
        IEnumerator oneClickShootTruck1()
    {
        while (true)

        {


        GameObject newbulet = new GameObject();
        // The "UGoli" prefab is loaded from a Resources folder and must have a Rigidbody. The
        // bullet copies the mount's rotation, so the push of 70 goes along the mount's forward
        // axis.
        newbulet = Instantiate(Resources.Load("UGoli") as GameObject, myGolly.transform.position, myGolly.transform.rotation) as GameObject;
        newbulet.rigidbody.AddForce(newbulet.transform.forward * 70);


        
        // The flash takes the mount's Euler angles, turned 90 degrees about x.
        Quaternion plushRot = Quaternion.Euler(myGolly.transform.eulerAngles.x + 90, myGolly.transform.eulerAngles.y, myGolly.transform.eulerAngles.z);
         nextMuzzleFlashTime = Time.time + 1 / rate; 
        GameObject newMuzzleFlash = Instantiate(Resources.Load("muzzleFlash") as GameObject, myGolly.transform.position, plushRot) as GameObject; 
        // The int overload of Random.Range excludes the upper bound, so with 3 materials the index
        // is 0, 1 or 2; rounding an int changes nothing.
        int materialId = Mathf.RoundToInt(Random.Range(0, materials.Length));
        newMuzzleFlash.renderer.material = materials[materialId];
        // Parenting to this object makes each flash move with it rather than staying where it
        // spawned.
        newMuzzleFlash.transform.parent = this.transform;


         GameObject newbulet1 = new GameObject();
       newbulet1 = Instantiate(Resources.Load("UGoli") as GameObject, myGolly1.transform.position, myGolly1.transform.rotation) as GameObject;
         newbulet1.rigidbody.AddForce(newbulet1.transform.forward * 70);

        Quaternion plushRot1 = Quaternion.Euler(myGolly1.transform.eulerAngles.x + 90, myGolly1.transform.eulerAngles.y, myGolly1.transform.eulerAngles.z);
         nextMuzzleFlashTime = Time.time + 1 / rate; 
        GameObject newMuzzleFlash1 = Instantiate(Resources.Load("muzzleFlash") as GameObject, myGolly1.transform.position, plushRot1) as GameObject; 
        materialId = Mathf.RoundToInt(Random.Range(0, materials.Length));
        newMuzzleFlash1.renderer.material = materials[materialId];
        newMuzzleFlash1.transform.parent = this.transform;



         GameObject newbulet2 = new GameObject();
       newbulet2 = Instantiate(Resources.Load("UGoli") as GameObject, backMyGolly.transform.position, backMyGolly.transform.rotation) as GameObject;
         newbulet2.rigidbody.AddForce(newbulet2.transform.forward * 70);

        // Back mounts also add 180 degrees about y, so the flash faces the opposite way from the
        // front mounts' flashes.
        Quaternion plushRot2 = Quaternion.Euler(backMyGolly.transform.eulerAngles.x + 90, backMyGolly.transform.eulerAngles.y+180, backMyGolly.transform.eulerAngles.z);
         nextMuzzleFlashTime = Time.time + 1 / rate; 
        GameObject newMuzzleFlash2 = Instantiate(Resources.Load("muzzleFlash") as GameObject, backMyGolly.transform.position, plushRot2) as GameObject; 
        materialId = Mathf.RoundToInt(Random.Range(0, materials.Length));
        newMuzzleFlash2.renderer.material = materials[materialId];
        newMuzzleFlash2.transform.parent = this.transform;



         GameObject newbulet3 = new GameObject();
       newbulet3 = Instantiate(Resources.Load("UGoli") as GameObject, backMyGolly1.transform.position, backMyGolly1.transform.rotation) as GameObject;
         newbulet3.rigidbody.AddForce(newbulet3.transform.forward * 70);

        Quaternion plushRot3 = Quaternion.Euler(backMyGolly1.transform.eulerAngles.x + 90, backMyGolly1.transform.eulerAngles.y+180, backMyGolly1.transform.eulerAngles.z);
         nextMuzzleFlashTime = Time.time + 1 / rate; 
        GameObject newMuzzleFlash3 = Instantiate(Resources.Load("muzzleFlash") as GameObject, backMyGolly1.transform.position, plushRot3) as GameObject; 
        materialId = Mathf.RoundToInt(Random.Range(0, materials.Length));
        newMuzzleFlash3.renderer.material = materials[materialId];
        newMuzzleFlash3.transform.parent = this.transform;




     // This wait sets the volley rate; halving it to 0.05 s would double the bullets per second.
     yield return new WaitForSeconds(0.1f);

     }

    }

    /// <summary>
    /// Gun loop for selection 2: the same per-shot steps from the two front mounts only, every 0.1
    /// s, until stopped by name.
    /// </summary>
    IEnumerator oneClickShootTruck3()
    {
        while (true)

        {


        GameObject newbulet = new GameObject();
        newbulet = Instantiate(Resources.Load("UGoli") as GameObject, myGolly.transform.position, myGolly.transform.rotation) as GameObject;
        newbulet.rigidbody.AddForce(newbulet.transform.forward * 70);


        
        Quaternion plushRot = Quaternion.Euler(myGolly.transform.eulerAngles.x + 90, myGolly.transform.eulerAngles.y, myGolly.transform.eulerAngles.z);
         nextMuzzleFlashTime = Time.time + 1 / rate; 
        GameObject newMuzzleFlash = Instantiate(Resources.Load("muzzleFlash") as GameObject, myGolly.transform.position, plushRot) as GameObject; 
        int materialId = Mathf.RoundToInt(Random.Range(0, materials.Length));
        newMuzzleFlash.renderer.material = materials[materialId];
        newMuzzleFlash.transform.parent = this.transform;


         GameObject newbulet1 = new GameObject();
       newbulet1 = Instantiate(Resources.Load("UGoli") as GameObject, myGolly1.transform.position, myGolly1.transform.rotation) as GameObject;
         newbulet1.rigidbody.AddForce(newbulet1.transform.forward * 70);

        Quaternion plushRot1 = Quaternion.Euler(myGolly1.transform.eulerAngles.x + 90, myGolly1.transform.eulerAngles.y, myGolly1.transform.eulerAngles.z);
         nextMuzzleFlashTime = Time.time + 1 / rate; 
        GameObject newMuzzleFlash1 = Instantiate(Resources.Load("muzzleFlash") as GameObject, myGolly1.transform.position, plushRot1) as GameObject; 
        materialId = Mathf.RoundToInt(Random.Range(0, materials.Length));
        newMuzzleFlash1.renderer.material = materials[materialId];
        newMuzzleFlash1.transform.parent = this.transform;


     yield return new WaitForSeconds(0.1f);

     }

    }

    /// <summary>
    /// Gun loop for selection 3: one bullet and flash from the single back mount every 0.1 s.
    /// </summary>
    IEnumerator oneClickShootTruck4()
    {
        while (true)

        {

         GameObject newbulet2 = new GameObject();
       newbulet2 = Instantiate(Resources.Load("UGoli") as GameObject, backMyGolly.transform.position, backMyGolly.transform.rotation) as GameObject;
         newbulet2.rigidbody.AddForce(newbulet2.transform.forward * 70);

        Quaternion plushRot2 = Quaternion.Euler(backMyGolly.transform.eulerAngles.x + 90, backMyGolly.transform.eulerAngles.y+180, backMyGolly.transform.eulerAngles.z);
         nextMuzzleFlashTime = Time.time + 1 / rate; 
        GameObject newMuzzleFlash2 = Instantiate(Resources.Load("muzzleFlash") as GameObject, backMyGolly.transform.position, plushRot2) as GameObject; 
        int materialId = Mathf.RoundToInt(Random.Range(0, materials.Length));
        newMuzzleFlash2.renderer.material = materials[materialId];
        newMuzzleFlash2.transform.parent = this.transform;



     yield return new WaitForSeconds(0.1f);

     }

    }

        /// <summary>
        /// Gun loop for selection 4: the same four mounts and order as oneClickShootTruck1, stopped
        /// by shootPressUp under this name.
        /// </summary>
        IEnumerator oneClickShootTruck5()
    {
        while (true)

        {


        GameObject newbulet = new GameObject();
        newbulet = Instantiate(Resources.Load("UGoli") as GameObject, myGolly.transform.position, myGolly.transform.rotation) as GameObject;
        newbulet.rigidbody.AddForce(newbulet.transform.forward * 70);


        
        Quaternion plushRot = Quaternion.Euler(myGolly.transform.eulerAngles.x + 90, myGolly.transform.eulerAngles.y, myGolly.transform.eulerAngles.z);
         nextMuzzleFlashTime = Time.time + 1 / rate; 
        GameObject newMuzzleFlash = Instantiate(Resources.Load("muzzleFlash") as GameObject, myGolly.transform.position, plushRot) as GameObject; 
        int materialId = Mathf.RoundToInt(Random.Range(0, materials.Length));
        newMuzzleFlash.renderer.material = materials[materialId];
        newMuzzleFlash.transform.parent = this.transform;


         GameObject newbulet1 = new GameObject();
       newbulet1 = Instantiate(Resources.Load("UGoli") as GameObject, myGolly1.transform.position, myGolly1.transform.rotation) as GameObject;
         newbulet1.rigidbody.AddForce(newbulet1.transform.forward * 70);

        Quaternion plushRot1 = Quaternion.Euler(myGolly1.transform.eulerAngles.x + 90, myGolly1.transform.eulerAngles.y, myGolly1.transform.eulerAngles.z);
         nextMuzzleFlashTime = Time.time + 1 / rate; 
        GameObject newMuzzleFlash1 = Instantiate(Resources.Load("muzzleFlash") as GameObject, myGolly1.transform.position, plushRot1) as GameObject; 
        materialId = Mathf.RoundToInt(Random.Range(0, materials.Length));
        newMuzzleFlash1.renderer.material = materials[materialId];
        newMuzzleFlash1.transform.parent = this.transform;

        GameObject newbulet2 = new GameObject();
       newbulet2 = Instantiate(Resources.Load("UGoli") as GameObject, backMyGolly.transform.position, backMyGolly.transform.rotation) as GameObject;
         newbulet2.rigidbody.AddForce(newbulet2.transform.forward * 70);

        Quaternion plushRot2 = Quaternion.Euler(backMyGolly.transform.eulerAngles.x + 90, backMyGolly.transform.eulerAngles.y+180, backMyGolly.transform.eulerAngles.z);
         nextMuzzleFlashTime = Time.time + 1 / rate; 
        GameObject newMuzzleFlash2 = Instantiate(Resources.Load("muzzleFlash") as GameObject, backMyGolly.transform.position, plushRot2) as GameObject; 
        materialId = Mathf.RoundToInt(Random.Range(0, materials.Length));
        newMuzzleFlash2.renderer.material = materials[materialId];
        newMuzzleFlash2.transform.parent = this.transform;



         GameObject newbulet3 = new GameObject();
       newbulet3 = Instantiate(Resources.Load("UGoli") as GameObject, backMyGolly1.transform.position, backMyGolly1.transform.rotation) as GameObject;
         newbulet3.rigidbody.AddForce(newbulet3.transform.forward * 70);

        Quaternion plushRot3 = Quaternion.Euler(backMyGolly1.transform.eulerAngles.x + 90, backMyGolly1.transform.eulerAngles.y+180, backMyGolly1.transform.eulerAngles.z);
         nextMuzzleFlashTime = Time.time + 1 / rate; 
        GameObject newMuzzleFlash3 = Instantiate(Resources.Load("muzzleFlash") as GameObject, backMyGolly1.transform.position, plushRot3) as GameObject; 
        materialId = Mathf.RoundToInt(Random.Range(0, materials.Length));
        newMuzzleFlash3.renderer.material = materials[materialId];
        newMuzzleFlash3.transform.parent = this.transform;




     yield return new WaitForSeconds(0.1f);

     }

    }

  
    /// <summary>
    /// Fire-button press: plays the gun sound unless "sound2" is 1, then starts the gun loop that
    /// matches the stored selection. Selections 1 and 5 have no gun loop, so for them only the
    /// sound plays.
    /// </summary>
    public void shootPressDown(){

    	  int soundPlayOrStop = PlayerPrefs.GetInt("sound2");
       if(soundPlayOrStop!=1){
    	GameObject gameControllerObject = GameObject.Find("forSound");
		   BGSound gameControllerScript = gameControllerObject.GetComponent<BGSound>();
		   gameControllerScript.truck1FireSoundOn();
	   }

    	int  truckSelect = PlayerPrefs.GetInt("truckSelected111");

		if(truckSelect == 0)
		{
			StartCoroutine("oneClickShootTruck1");

		}
		else if(truckSelect == 2)
		{
			StartCoroutine("oneClickShootTruck3");
		}
		
		else if(truckSelect == 3)
		{
			StartCoroutine("oneClickShootTruck4");
		}
		else if(truckSelect == 4)
		{
			StartCoroutine("oneClickShootTruck5");
		}
    }
     /// <summary>
     /// Fire-button release: stops the gun sound under the same "sound2" rule, then stops all four
     /// gun loops by name, so it needs no selection lookup.
     /// </summary>
     public void shootPressUp(){

     	 int soundPlayOrStop = PlayerPrefs.GetInt("sound2");
       if(soundPlayOrStop!=1){
    	GameObject gameControllerObject = GameObject.Find("forSound");
		   BGSound gameControllerScript = gameControllerObject.GetComponent<BGSound>();
		   gameControllerScript.truck1FireSoundOff();
	   }

     	

		StopCoroutine("oneClickShootTruck1");
		StopCoroutine("oneClickShootTruck3");
		StopCoroutine("oneClickShootTruck4");
		StopCoroutine("oneClickShootTruck5");
    }

       /// <summary>
       /// Waits 3 s and then re-enables the rocket button; this is the whole cooldown.
       /// </summary>
       IEnumerator MlanRockectLaunch()
    {
        yield return new WaitForSeconds(3);
        RocketBT.interactable = true;
    }

    /// <summary>
    /// Rocket-button press. The cooldown coroutine starts first, but RocketBT is only disabled at
    /// the end. The coroutine first resumes 3 s later, so the button stays off for those 3 s.
    /// </summary>
    public void shootPressDown1(){
    	StartCoroutine("MlanRockectLaunch");

    	  int soundPlayOrStop = PlayerPrefs.GetInt("sound2");
       if(soundPlayOrStop!=1){
    	GameObject gameControllerObject = GameObject.Find("forSound");
		   BGSound gameControllerScript = gameControllerObject.GetComponent<BGSound>();
		   gameControllerScript.truck2FireSoundOn();
	   }

    	
    	int  tructSelected = PlayerPrefs.GetInt("truckSelected111");

    	// Selection 1 launches two rockets at once, front and back, each pushed with 100 along its
    	// mount's forward axis.
    	if(tructSelected == 1)
		{

			 

			GameObject newbulet = new GameObject();
        	newbulet = Instantiate(Resources.Load("UROCKET") as GameObject, myMissile.transform.position, myMissile.transform.rotation) as GameObject;
        	newbulet.rigidbody.AddForce(newbulet.transform.forward * 100);
			GameObject newbulet1 = new GameObject();
        	newbulet1 = Instantiate(Resources.Load("UROCKET") as GameObject, backMyMissile.transform.position, backMyMissile.transform.rotation) as GameObject;
        	newbulet1.rigidbody.AddForce(newbulet1.transform.forward * 100);



		}
		else if(tructSelected == 2)
		{
			

			// Selection 2 launches only from the back rocket mount.
			GameObject newbulet2 = new GameObject();
        	newbulet2 = Instantiate(Resources.Load("UROCKET") as GameObject, backMyMissile.transform.position, backMyMissile.transform.rotation) as GameObject;
        	newbulet2.rigidbody.AddForce(newbulet2.transform.forward * 100);


		}
		
		else if(tructSelected == 3)
		{
			

			// Selection 3 launches from myMissile, the mount Start cached for that vehicle.
			GameObject newbulet = new GameObject();
        	newbulet = Instantiate(Resources.Load("UROCKET") as GameObject, myMissile.transform.position, myMissile.transform.rotation) as GameObject;
        	newbulet.rigidbody.AddForce(newbulet.transform.forward * 100);


		}
		else if(tructSelected == 5)
		{
			// The int overload returns 1 to 4, so each rocket from this vehicle comes from one of
			// the four launch points, plus one from the back point.
			int randomMyRocket=Random.Range(1, 5);
			Transform myMissile_G;
			if(randomMyRocket==1){
				myMissile_G=myMissile;
			}else if(randomMyRocket==2){
				myMissile_G=myMissile1;
			}else if(randomMyRocket==3){
				myMissile_G=myMissile2;
			}else{
				myMissile_G=myMissile3;
			}
			// Two rockets per press: the back one first, then one from the randomly picked front
			// mount.
			GameObject newbulet1 = new GameObject();
        	newbulet1 = Instantiate(Resources.Load("UROCKET") as GameObject, backMyMissile.transform.position, backMyMissile.transform.rotation) as GameObject;
        	newbulet1.rigidbody.AddForce(newbulet1.transform.forward * 100);

			GameObject newbulet = new GameObject();
        	newbulet = Instantiate(Resources.Load("UROCKET") as GameObject, myMissile_G.transform.position, myMissile_G.transform.rotation) as GameObject;
        	newbulet.rigidbody.AddForce(newbulet.transform.forward * 100);
		}
		// Reached for every selection, including 0 and 4, which launch nothing.
		RocketBT.interactable = false;
	 
    }


    /// <summary>
    /// Shows the count and sets the button and flag from it. A count of 1 or more enables both; 0
    /// or any negative count disables them.
    /// </summary>
    public void bosterManage()
    {
        bosterText.text = boosterCount.ToString();
        
       if (boosterCount >= 1)
        {
       	 booster.interactable = true;
       	 isBooster = true;
        }
       else
       {
       	 booster.interactable = false;
       	 isBooster = false;
       }


    }

    /// <summary>
    /// Booster button. It does nothing while isBooster is false. Otherwise it turns boost on in the
    /// vehicle's TruckControl, spends one boost and refreshes the UI. Example: with 1 boost left,
    /// one press leaves 0 and disables the button.
    /// </summary>
    public void boosterTrigger()
    {

    	if (!isBooster)
    	{ return; }



		// go must hold a TruckControl; go is the vehicle object found in Start.
		TruckControl script = go.GetComponent<TruckControl>();
		script.boosEnable = true;

     	boosterCount = boosterCount - 1;

        bosterManage();

      
        // Each use restarts the 10 s timer, so a second use runs its full 10 s.
        StopCoroutine("disableBooster");
        StartCoroutine("disableBooster");
    }

    /// <summary>
    /// Ends a boost 10 s after its latest start by writing fixed values, topSpeed 71 and maxTroque
    /// 10, whatever they were before.
    /// </summary>
    IEnumerator disableBooster()
    {
    // The component is fetched before the wait, so the boost ends on the same vehicle even if go
    // changes in the meantime.
    TruckControl bScript = go.GetComponent<TruckControl>();
          yield return new WaitForSeconds(10f);
          bScript.topSpeed = 71;
          bScript.maxTroque = 10;
          bScript.boosEnable = false;
    }


    /// <summary>
    /// hitPlay plays the same animation for hits and flags; only the texture set first tells them
    /// apart.
    /// </summary>
    public void hitAnimationPlay(){

      plusPoint.texture=point30;
    	hitPlay.Play();

    }

     public void flagReachAnimation(){

     plusPoint.texture=point200;
    	hitPlay.Play();

    }

    /// <summary>
    /// Applies liveries. The chosen vehicle's renderer takes the set picked by the "symbol"
    /// preference, and the other five take a fixed sequence. Both preferences read 0 when missing.
    /// </summary>
    public void selectFlag()
    {

    	int symbolChange = PlayerPrefs.GetInt("symbol");
    	int  tructSelected = PlayerPrefs.GetInt("truckSelected111");

    	// Selection 0 paints r1. Symbol values 1 to 11 pick m1 to m11, and any other value, such
    	// as 0 or 12, falls through to m12.
    	if(tructSelected == 0){
    		if(symbolChange==1)
    	       {
    		
    		r1.materials = m1;
    	    	}else
    	

       	   if(symbolChange==2)
    	{
		
		r1.materials = m2;
    	}else

    	if(symbolChange==3)
    	{
		
		r1.materials = m3;
    	}else
    	

    	if(symbolChange==4)
    	{
		
		r1.materials = m4;
    	}else



    	if(symbolChange==5)
    	{
		
		r1.materials = m5;
    	}else


    	if(symbolChange==6)
    	{
		
		r1.materials = m6;
    	}else

    	if(symbolChange==7)
    	{
		
		r1.materials = m7;
    	}else

    	if(symbolChange==8)
    	{
		
		r1.materials = m8;
    	}else

    	if(symbolChange==9)
    	{
		
		r1.materials = m9;
    	}else

    	if(symbolChange==10)
    	{
		
		r1.materials = m10;
    	}else


    	if(symbolChange==11)
    	{
		
		r1.materials = m11;
    	}else

    	{
		
		r1.materials = m12;
    	}
    	// The other renderers take m1–m5 in order when symbol is above 6 and m7–m11 otherwise,
    	// skipping the chosen renderer. Example: symbol 3 gives r2 = m7, r3 = m8, r4 = m9, r5 =
    	// m10, r6 = m11.
    	if(symbolChange>6)
    	 {r2.materials = m1;
       r3.materials = m2;
       r4.materials = m3;
       r5.materials = m4;
       r6.materials = m5;
   }else
   {
   		 r2.materials = m7;
       r3.materials = m8;
       r4.materials = m9;
       r5.materials = m10;
       r6.materials = m11;
   }

    	}else

    	if(tructSelected == 1){
    		// Selection 1 runs the same symbol chain on r2.
    		if(symbolChange==1)
    	{
		
		r2.materials = m1;
    	}else

    	if(symbolChange==2)
    	{
		
		r2.materials = m2;
    	}else

    	if(symbolChange==3)
    	{
		
		r2.materials = m3;
    	}else

    	if(symbolChange==4)
    	{
		
		r2.materials = m4;
    	}else

    	if(symbolChange==5)
    	{
		
		r2.materials = m5;
    	}else


    	if(symbolChange==6)
    	{
		
		r2.materials = m6;
    	}else

    	if(symbolChange==7)
    	{
		
		r2.materials = m7;
    	}else

    	if(symbolChange==8)
    	{
		
		r2.materials = m8;
    	}else

    	if(symbolChange==9)
    	{
		
		r2.materials = m9;
    	}else

    	if(symbolChange==10)
    	{
		
		r2.materials = m10;
    	}else

    	if(symbolChange==11)
    	{
		
		r2.materials = m11;
    	}else

    	{
		
		r2.materials = m12;
    	}
    	// Uses the same split as selection 0, with r1 taking the first slot because r2 is the
    	// chosen renderer.
    	if(symbolChange>6)
    	 {r1.materials = m1;
       r3.materials = m2;
       r4.materials = m3;
       r5.materials = m4;
       r6.materials = m5;
   }else
   {
   		 r1.materials = m7;
       r3.materials = m8;
       r4.materials = m9;
       r5.materials = m10;
       r6.materials = m11;
   }

    	}else

    		if(tructSelected == 2){
    		// Selection 2 runs the symbol chain on r3.
    		if(symbolChange==1)
    	{
		
		r3.materials = m1;
    	}else

    	if(symbolChange==2)
    	{
		
		r3.materials = m2;
    	}else

    	if(symbolChange==3)
    	{
		
		r3.materials = m3;
    	}else

    	if(symbolChange==4)
    	{
		
		r3.materials = m4;
    	}else



    	if(symbolChange==5)
    	{
		
		r3.materials = m5;
    	}else


    	if(symbolChange==6)
    	{
		
		r3.materials = m6;
    	}else

    	if(symbolChange==7)
    	{
		
		r3.materials = m7;
    	}else

    	if(symbolChange==8)
    	{
		
		r3.materials = m8;
    	}else

    	if(symbolChange==9)
    	{
		
		r3.materials = m9;
    	}else

    	if(symbolChange==10)
    	{
		
		r3.materials = m10;
    	}else

    	if(symbolChange==11)
    	{
		
		r3.materials = m11;
    	}else

    	{
		
		r3.materials = m12;
    	}
    	// Example: selection 2 with symbol 9 gives r3 = m9, and since 9 is above 6, r1 = m1, r2 =
    	// m2, r4 = m3, r5 = m4, r6 = m5.
    	if(symbolChange>6)
    	 {r1.materials = m1;
       r2.materials = m2;
       r4.materials = m3;
       r5.materials = m4;
       r6.materials = m5;
   }else
   {
   		 r1.materials = m7;
       r2.materials = m8;
       r4.materials = m9;
       r5.materials = m10;
       r6.materials = m11;
   }

    	}else


    		if(tructSelected == 3){
    		// Selection 3 runs the symbol chain on r4.
    		if(symbolChange==1)
    	{
		
		r4.materials = m1;
    	}else

    	if(symbolChange==2)
    	{
		
		r4.materials = m2;
    	}else

    	if(symbolChange==3)
    	{
		
		r4.materials = m3;
    	}else

    	if(symbolChange==4)
    	{
		
		r4.materials = m4;
    	}else

    	if(symbolChange==5)
    	{
		
		r4.materials = m5;
    	}else

    	if(symbolChange==6)
    	{
		
		r4.materials = m6;
    	}else

    	if(symbolChange==7)
    	{
		
		r4.materials = m7;
    	}else

    	if(symbolChange==8)
    	{
		
		r4.materials = m8;
    	}else

    	if(symbolChange==9)
    	{
		
		r4.materials = m9;
    	}else

    	if(symbolChange==10)
    	{
		
		r4.materials = m10;
    	}else 		

    	if(symbolChange==11)
    	{
		
		r4.materials = m11;
    	}else

    	{
		
		r4.materials = m12;
    	}
    	if(symbolChange>6)
    	 {r1.materials = m1;
       r2.materials = m2;
       r3.materials = m3;
       r5.materials = m4;
       r6.materials = m5;
   }else
   {
   		 r1.materials = m7;
       r2.materials = m8;
       r3.materials = m9;
       r5.materials = m10;
       r6.materials = m11;
   }

    	}else

    	if(tructSelected == 4){
    		// Selection 4 runs the symbol chain on r5.
    		if(symbolChange==1)
    	{
		
		r5.materials = m1;
    	}else

    	if(symbolChange==2)
    	{
		
		r5.materials = m2;
    	}else

    	if(symbolChange==3)
    	{
		
		r5.materials = m3;
    	}else

    	if(symbolChange==4)
    	{
		
		r5.materials = m4;
    	}else

    	if(symbolChange==5)
    	{
		
		r5.materials = m5;
    	}else

    	if(symbolChange==6)
    	{
		
		r5.materials = m6;
    	}else

    	if(symbolChange==7)
    	{
		
		r5.materials = m7;
    	}else

    	if(symbolChange==8)
    	{
		
		r5.materials = m8;
    	}else

    	if(symbolChange==9)
    	{
		
		r5.materials = m9;
    	}else

    	if(symbolChange==10)
    	{
		
		r5.materials = m10;
    	}else

    	if(symbolChange==11)
    	{
		
		r5.materials = m11;
    	}else

    	{
		
		r5.materials = m12;
    	}
    	if(symbolChange>6)
    	 {r1.materials = m1;
       r2.materials = m2;
       r3.materials = m3;
       r4.materials = m4;
       r6.materials = m5;
   }else
   {
   		 r1.materials = m7;
       r2.materials = m8;
       r3.materials = m9;
       r4.materials = m10;
       r6.materials = m11;
   }

    	}else
    	{


    		// Every other selection value, 5 included, paints r6.
    		if(symbolChange==1)
    	{
		
		r6.materials = m1;
    	}else

    	if(symbolChange==2)
    	{
		
		r6.materials = m2;
    	}else

    	if(symbolChange==3)
    	{
		
		r6.materials = m3;
    	}else

    	if(symbolChange==4)
    	{
		
		r6.materials = m4;
    	}else

    	if(symbolChange==5)
    	{
		
		r6.materials = m5;
    	}else

    	if(symbolChange==6)
    	{
		
		r6.materials = m6;
    	}else

    	if(symbolChange==7)
    	{
		
		r6.materials = m7;
    	}else

    	if(symbolChange==8)
    	{
		
		r6.materials = m8;
    	}else

    	if(symbolChange==9)
    	{
		
		r6.materials = m9;
    	}else

    	if(symbolChange==10)
    	{
		
		r6.materials = m10;
    	}else

    	if(symbolChange==11)
    	{
		
		r6.materials = m11;
    	}else

    	{
		
		r6.materials = m12;
    	}
    	// Here r1 to r5 all take the remaining sets in order.
    	if(symbolChange>6)
    	 {r1.materials = m1;
       r2.materials = m2;
       r3.materials = m3;
       r4.materials = m4;
       r5.materials = m5;
   }else
   {
   		 r1.materials = m7;
       r2.materials = m8;
       r3.materials = m9;
       r4.materials = m10;
       r5.materials = m11;
   }

    	}


    }

}
