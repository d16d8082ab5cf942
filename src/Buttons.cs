/*
 * Runs a screen that shows the coin balance and moves back to TitleScene or forward to
 * ChooseLocation. It has a coin button that is disabled for ten seconds after a tap, and an alert
 * canvas whose close re-enables five navigation buttons. UnlockTruck is the method that
 * SelectTruck calls through the Main Camera object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Buttons : MonoBehaviour {

    public Canvas NetAlert;
    public Text Coins;
	public Button b1, bck, center, nex, lft, rgt;

	// Use this for initialization
	void Start () {

		GameObject TransitionObj = GameObject.Find("forSound");
		BGSound script = TransitionObj.GetComponent<BGSound>();
		script.TruckEngineStop();
		// Coins must already be set in the Inspector, because setCoin writes to it before the
		// reassignment below.
		setCoin();
        NetAlert = NetAlert.GetComponent<Canvas>();
        Coins = Coins.GetComponent<Text>();

        NetAlert.enabled = false;
	}
		
	void Update () {
		// Refreshed every frame, so changes to the balance show up on the next frame.
		setCoin();
	}

    void setCoin() {
        int getCoin = PlayerPrefs.GetInt("SURVIVAL_MONEY");
        // An unset balance reads as 0 and is shown as 0.
        Coins.text = "" + getCoin;
    }

    public void back() {
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("TitleScene");
    }
    public void next() {
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
        Application.LoadLevel("ChooseLocation");
    }

    public void CoinClick() {
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		StartCoroutine("checkInternetConnection");
		b1.interactable = false;
		StartCoroutine(enableButton());
    }
	
	IEnumerator enableButton()
    {
		yield return new WaitForSeconds(10f);
        b1.interactable = true;
    }

	IEnumerator checkInternetConnection(){
		WWW www = new WWW("http://google.com");
		yield return www;


	}
	
	public void UnlockTruck() {
        // Waits on a web request the same way the coin button does, but without a click sound or
        // button changes.
        StartCoroutine(checkInternetConnectionForTruck());
    }

    IEnumerator checkInternetConnectionForTruck(){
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
        NetAlert.enabled = false;
		bck.interactable = true;
		center.interactable = true;
		nex.interactable = true;
		lft.interactable = true;
		rgt.interactable = true;
    }
		
}
