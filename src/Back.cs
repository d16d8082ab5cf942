/*
 * Handles the buttons of a screen that stores a choice from 1 to 12 under the symbol key and then
 * loads the LOADING scene. Each handler first plays a click through the shared BGSound component
 * on the object named forSound, unless sound is muted. Other handlers go back to ChooseLocation,
 * hide the alert canvas, or lock the coin button for a short time. Start stops the truck engine
 * sound and records afterScreen as 2 each time the screen opens. The mute setting is read again on
 * every tap, so a change made elsewhere applies to the next tap.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Back : MonoBehaviour {

	/// <summary>
	/// Alert canvas, hidden in Start and hidden again by close().
	/// </summary>
	public Canvas NetAlert;
	/// <summary>
	/// Coin button that FreeCoinClick disables for ten seconds.
	/// </summary>
	public Button b1;

	// Use this for initialization
	void Start () {
		// Hide the alert before the first frame so the screen opens without it.
		NetAlert.enabled = false;

		// GameObject.Find returns only active objects, so an active object named forSound with a
		// BGSound component must exist, or the next calls throw a null reference.
		GameObject TransitionObj = GameObject.Find("forSound");
		BGSound script = TransitionObj.GetComponent<BGSound>();
		script.TruckEngineStop();
		// Written on every start of this screen, so the stored value is 2 while this screen is or
		// was last shown.
		PlayerPrefs.SetInt("afterScreen",2);
	}

	public void back() {
		// GetInt returns 0 for a missing key, so the click plays until sound2 is set to exactly 1;
		// any other value still plays it.
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("ChooseLocation");
	}

	public void FreeCoinClick() {
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		// Starting the coroutine by its name means StopCoroutine with the same string can stop it.
		StartCoroutine("checkInternetConnection");
		// The button is disabled before the timer starts, so taps during the ten seconds cannot
		// start more requests.
		b1.interactable = false;
		StartCoroutine(enableButton());
	}	
	
	IEnumerator enableButton()
    {
		// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the button stays
		// disabled.
		yield return new WaitForSeconds(10f);
        b1.interactable = true;
    }

	IEnumerator checkInternetConnection(){
		// Yielding the WWW object suspends the coroutine until the request completes or fails.
		WWW www = new WWW("http://google.com");
		yield return www;
	}

	public void close() {
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		// Only hides the alert; no stored setting changes.
		NetAlert.enabled = false;
	}

	public void chooseSymbol1() {
		// Each chooseSymbolN stores its own number, from 1 to 12, before the scene change so the
		// LOADING scene can read it. The sound and load steps are the same in all twelve handlers.
		PlayerPrefs.SetInt("symbol",1);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("LOADING");
	}

	public void chooseSymbol2() {
		PlayerPrefs.SetInt("symbol",2);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("LOADING");
	}

	public void chooseSymbol3() {
		PlayerPrefs.SetInt("symbol",3);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("LOADING");
	}

	public void chooseSymbol4() {
		PlayerPrefs.SetInt("symbol",4);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("LOADING");
	}

	public void chooseSymbol5() {
		PlayerPrefs.SetInt("symbol",5);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("LOADING");
	}

	public void chooseSymbol6() {
		PlayerPrefs.SetInt("symbol",6);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("LOADING");
	}

	public void chooseSymbol7() {
		PlayerPrefs.SetInt("symbol",7);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("LOADING");
	}

	public void chooseSymbol8() {
		PlayerPrefs.SetInt("symbol",8);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("LOADING");
	}

	public void chooseSymbol9() {
		PlayerPrefs.SetInt("symbol",9);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("LOADING");
	}

	public void chooseSymbol10() {
		PlayerPrefs.SetInt("symbol",10);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("LOADING");
	}

	public void chooseSymbol11() {
		PlayerPrefs.SetInt("symbol",11);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("LOADING");
	}

	public void chooseSymbol12() {
		PlayerPrefs.SetInt("symbol",12);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("LOADING");
	}
}
