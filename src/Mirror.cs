/*
 * Drives the race-screen buttons: a toggle that shows one of six mirror cameras chosen by the
 * stored truck index, pause and resume, scene changes, an external link, a button cooldown and
 * closing the help panel. Start leaves the scene frozen at timeScale 0 with the help banner set,
 * and HelpMenuClose is what unfreezes it. Each handler first reads the PlayerPrefs key sound2 and,
 * unless it is 1, finds the forSound object and plays sounds through its BGSound. sound1 gates
 * background music the same way. turnMirrorOn is the only state kept between calls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Mirror : MonoBehaviour {
    
	/// <summary>
	/// Six cameras, one per truck index; mirror() enables exactly one of them or none.
	/// </summary>
	public Camera mirror1;
    public Camera mirror2;

    public Camera mirror3;
    public Camera mirror4;
    public Camera mirror5;
    public Camera mirror6;
   
    public Canvas pausemenu;
    public Canvas HelpMenu;
    public Canvas MainMenu;
    public Canvas GameoverMenu;
    public RawImage HelpBanner;

    /// <summary>
    /// Indexed by the stored symbol value minus one, so symbol 1 shows Banner1[0]; the array must
    /// hold at least as many textures as the largest symbol value.
    /// </summary>
    public Texture[] Banner1;

    public Button b1;
    /// <summary>
    /// True when the next mirror() call should show a camera, false when it should hide them all;
    /// Start sets it true.
    /// </summary>
    private bool turnMirrorOn;

  
	void Start () {
        PlayerPrefs.SetInt("gameOn", 1);
        // Each field is replaced by the Camera on its own object, so these references must be
        // assigned in the inspector.
        mirror1 = mirror1.GetComponent<Camera>();
        mirror2 = mirror2.GetComponent<Camera>();
        mirror3 = mirror3.GetComponent<Camera>();
        mirror4 = mirror4.GetComponent<Camera>();
        mirror5 = mirror5.GetComponent<Camera>();
        mirror6 = mirror6.GetComponent<Camera>();
        pausemenu = pausemenu.GetComponent<Canvas>();
        pausemenu.enabled = false;
        MainMenu.enabled = false;
        GameoverMenu.enabled = false;

        mirror1.enabled = false;
        mirror2.enabled = false;
        mirror3.enabled = false;
        mirror4.enabled = false;
        mirror5.enabled = false;
        mirror6.enabled = false;

        turnMirrorOn = true;
        // GetInt returns 0 for an unset key, which would index -1, so symbol must be 1 or more
        // before this scene starts.
        int check = PlayerPrefs.GetInt("symbol");
            HelpBanner.texture = Banner1[check - 1];
        // Freezes scaled time so the race waits behind the help panel until HelpMenuClose sets
        // timeScale back to 1.
        Time.timeScale = 0;
	}
	
	void Update () {

	}
    public void mirror()
    {

        // sound2 equal to 1 silences button effects; any other value, including the unset default
        // 0, plays them.
        int check = PlayerPrefs.GetInt("sound2");
        if (check != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();

            bgsound.BTEffect();

        }
        if (turnMirrorOn)
        {        
            // Index 0 to 4 picks mirror1 to mirror5; any other value, such as 5 or -1, falls to
            // the else and picks mirror6. For example, index 3 enables mirror4 only.
            int Truck11 = PlayerPrefs.GetInt("truckSelected111");

            if (Truck11 == 0)
            {
                mirror1.enabled = true;
                mirror2.enabled = false;
                mirror3.enabled = false;
                mirror4.enabled = false;
                mirror5.enabled = false;
                mirror6.enabled = false;
            }

            else if (Truck11 == 1)
            {
                mirror1.enabled = false;
                mirror2.enabled = true;
                mirror3.enabled = false;
                mirror4.enabled = false;
                mirror5.enabled = false;
                mirror6.enabled = false;
            }
            else if (Truck11 == 2)
            {
                mirror1.enabled = false;
                mirror2.enabled = false;
                mirror3.enabled = true;
                mirror4.enabled = false;
                mirror5.enabled = false;
                mirror6.enabled = false;
            }
            else if (Truck11 == 3)
            {
                mirror1.enabled = false;
                mirror2.enabled = false;
                mirror3.enabled = false;
                mirror4.enabled = true;
                mirror5.enabled = false;
                mirror6.enabled = false;
            }
            else if (Truck11 == 4)
            {
                mirror1.enabled = false;
                mirror2.enabled = false;
                mirror3.enabled = false;
                mirror4.enabled = false;
                mirror5.enabled = true;
                mirror6.enabled = false;
            }
            else
            {
                mirror1.enabled = false;
                mirror2.enabled = false;
                mirror3.enabled = false;
                mirror4.enabled = false;
                mirror5.enabled = false;
                mirror6.enabled = true;
            }
        // Flip so the next press hides the camera.
        turnMirrorOn = false;
        }
        else 
        {
            mirror1.enabled = false;
            mirror2.enabled = false;
            mirror3.enabled = false;
            mirror4.enabled = false;
            mirror5.enabled = false;
            mirror6.enabled = false;

            turnMirrorOn = true;
        }
    }

    public void pause()
    {
        int check = PlayerPrefs.GetInt("sound2");
        if (check != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();
            bgsound.BTEffect();
            bgsound.lowFuleOff();
            bgsound.TruckEngineStop();
        }
        // sound1 gates the music separately from sound2, so effects and music are muted
        // independently.
        int check1 = PlayerPrefs.GetInt("sound1");
        if (check1 != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();

            bgsound.playAreaStop();
            bgsound.bgStop();
        }

        pausemenu.enabled = true;
        // Also stops scaled timers, including the FreeCoinClick cooldown, until play() restores 1.
        Time.timeScale = 0;
        
    }
    public void play()
    {
        // Reverses pause(): restarts the engine and music that pause stopped, then hides the menu
        // and unfreezes.
        int check = PlayerPrefs.GetInt("sound2");
        if (check != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();
          
            bgsound.BTEffect();
            bgsound.TruckEngineStart();
         
        }
        
        int check1 = PlayerPrefs.GetInt("sound1");
        if (check1 != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();

            bgsound.playAreaPlay();
            bgsound.bgPlay();
        }

        pausemenu.enabled = false;
        Time.timeScale = 1;
    }
    public void restart()
    {
        int check = PlayerPrefs.GetInt("sound2");
        if (check != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();

            bgsound.BTEffect();
            bgsound.TruckEngineStop();
        }
        int check1 = PlayerPrefs.GetInt("sound1");
        if (check1 != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();

            bgsound.playAreaPlay();
            bgsound.bgPlay();
        }
        // The reloaded scene runs Start again, which sets timeScale to 0 itself, so the race waits
        // for HelpMenuClose.
        Application.LoadLevel("green ground raxcing");
        Time.timeScale = 0;

    }

    public void home()
    {
        int check = PlayerPrefs.GetInt("sound2");
        if (check != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();

            bgsound.BTEffect();
        }
        Application.LoadLevel("TitleScene");
        // timeScale is global and persists across scene loads, so it is reset here for the loaded
        // scene.
        Time.timeScale = 1;

    }
    public void FreeGameClick()
    {
        int check = PlayerPrefs.GetInt("sound2");
        if (check != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();
            bgsound.BTEffect();
        }
        // Opens an external web address in the default browser; no game state changes.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
        
    }

    public void FreeCoinClick()
    {
        int check = PlayerPrefs.GetInt("sound2");
        if (check != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();
            bgsound.BTEffect();
        }
        // Locks the button and the coroutine unlocks it later; presses are ignored while it is
        // locked.
        b1.GetComponent<Button>().interactable = false;
        StartCoroutine(enableButton());
        
    }

    IEnumerator enableButton()
    {
        // WaitForSeconds counts scaled time, so while timeScale is 0 (paused or help shown) this
        // 10-second wait does not advance.
        yield return new WaitForSeconds(10);
        b1.GetComponent<Button>().interactable = true;
    }

    public void HelpMenuClose()
    {
        // With effects on, the engine starts along with a click and a horn; with effects off, the
        // engine is stopped instead.
        int check = PlayerPrefs.GetInt("sound2");
        if (check != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();
          
            bgsound.TruckEngineStart();
            bgsound.BTEffect();
            bgsound.playStartHornSound();


        }
        else
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();
            bgsound.TruckEngineStop();
        }
        
        HelpMenu.enabled = false;
        // Start disabled MainMenu, and this is the only place here that shows it.
        MainMenu.enabled = true;
        Time.timeScale = 1;
    }
    public void PlayAgainClick()
    {
        // timeScale persists across scene loads, so it is reset to 1 before leaving a paused or
        // frozen screen.
        Time.timeScale = 1;
        int check = PlayerPrefs.GetInt("sound2");
        if (check != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();
            bgsound.BTEffect();
        }
        Application.LoadLevel("green ground raxcing");

    }
    public void GarageClick()
    {
        // Same reset as PlayAgainClick before loading another scene.
        Time.timeScale = 1;
        int check = PlayerPrefs.GetInt("sound2");
        if (check != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();
            bgsound.BTEffect();
        }
        Application.LoadLevel("ChooseTruck");


    }
    public void MainMenuClick()
    {
        Time.timeScale = 1;
        int check = PlayerPrefs.GetInt("sound2");
        if (check != 1)
        {
            GameObject forSound = GameObject.Find("forSound");
            BGSound bgsound = forSound.GetComponent<BGSound>();
            bgsound.BTEffect();
        }

        Application.LoadLevel("TitleScene");
    }
   
   



  
}
