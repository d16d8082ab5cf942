/*
 * Drives a map selection screen where map 1 is always open and maps 2 to 6 must be bought with the
 * coin balance stored under SURVIVAL_MONEY. Start shows each paid map as locked or unlocked, based
 * on its MAP_N_STATUS key. Tapping a locked map opens either a purchase prompt or a
 * not-enough-coins prompt, records the map in BUYINDEX and disables every button. BuyAlertYes then
 * spends the coins, marks the map as owned and restores the buttons, while BuyAlertNo and
 * coinOkClick cancel. An unlocked map loads ChooseCountry directly.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour {

	/// <summary>
	/// Three overlay canvases, all hidden in Start; a map tap opens at most one of them.
	/// </summary>
	public Canvas NetAlert, BuyAlert1, coinAlert;
	public RawImage MAP2, MAP3, MAP4, MAP5, MAP6;
	/// <summary>
	/// Number of the map waiting to be bought, from 2 to 6, or 0 when no purchase is pending.
	/// BuyAlertYes acts only on the values 2 to 6.
	/// </summary>
	private int BUYINDEX;
	/// <summary>
	/// Holds two textures per paid map: index 2*(N-2) is the locked look of map N and the next
	/// index is its unlocked look, so at least ten entries are needed. Example: map 4 uses index 4
	/// while locked and index 5 once owned.
	/// </summary>
	public Texture[] allMAP;
	public Button backBT, coinBT, map1_BT, map2_BT, map3_BT, map4_BT, map5_BT, map6_BT;

	// Use this for initialization
	void Start () {
		NetAlert = NetAlert.GetComponent<Canvas>();
		NetAlert.enabled = false;
		BuyAlert1.enabled = false;
		coinAlert.enabled = false;

		GameObject TransitionObj = GameObject.Find("forSound");
		BGSound script = TransitionObj.GetComponent<BGSound>();
		script.TruckEngineStop();

		// A status of 0, which is also what a missing key returns, means locked; any other value
		// counts as owned.
		if(PlayerPrefs.GetInt("MAP_2_STATUS") == 0) {
			MAP2.texture = allMAP[0];
		} else {
			MAP2.texture = allMAP[1];
		}

		if(PlayerPrefs.GetInt("MAP_3_STATUS") == 0) {
			MAP3.texture = allMAP[2];
		} else {
			MAP3.texture = allMAP[3];
		}

		if(PlayerPrefs.GetInt("MAP_4_STATUS") == 0) {
			MAP4.texture = allMAP[4];
		} else {
			MAP4.texture = allMAP[5];
		}

		if(PlayerPrefs.GetInt("MAP_5_STATUS") == 0) {
			MAP5.texture = allMAP[6];
		} else {
			MAP5.texture = allMAP[7];
		}

		if(PlayerPrefs.GetInt("MAP_6_STATUS") == 0) {
			MAP6.texture = allMAP[8];
		} else {
			MAP6.texture = allMAP[9];
		}
	}
	
	public void back() {
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("ChooseTruck");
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
		coinBT.interactable = false;
		StartCoroutine(enableButton());
	}
	
	/// <summary>
	/// Re-enables the coin button ten seconds of scaled game time after CoinClick disabled it.
	/// </summary>
	IEnumerator enableButton()
    {
		yield return new WaitForSeconds(10f);
        coinBT.interactable = true;
    }

	IEnumerator checkInternetConnection(){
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
		// Re-enables the back button and the six map buttons that DisButtonMap turned off.
		NetAlert.enabled = false;
		backBT.interactable = true;
		map1_BT.interactable = true;
		map2_BT.interactable = true;
		map3_BT.interactable = true;
		map4_BT.interactable = true;
		map5_BT.interactable = true;
		map6_BT.interactable = true;
	}
	/// <summary>
	/// Disables every button while a prompt is open, so only the prompt can be answered.
	/// </summary>
	public void DisButtonMap() {
		backBT.interactable = false;
		coinBT.interactable = false;
		map1_BT.interactable = false;
		map2_BT.interactable = false;
		map3_BT.interactable = false;
		map4_BT.interactable = false;
		map5_BT.interactable = false;
		map6_BT.interactable = false;
	}
	public void map1() {
		// Map 1 has no lock check and always proceeds. The stored map index is zero-based, one
		// less than the map number.
		PlayerPrefs.SetInt("map",0);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		Application.LoadLevel("ChooseCountry");
	}
	public void map2() {
		// The index is stored before the lock check, so it is written even when the map is locked
		// and not bought.
		PlayerPrefs.SetInt("map",1);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		if(PlayerPrefs.GetInt("MAP_2_STATUS") == 0) {
			// Prices are 65000 for map 2, 25000 for map 3, 15000 for map 4, 50000 for map 5 and
			// 35000 for map 6, and BuyAlertYes checks the same figures again. A balance equal to
			// the price is enough.
			if(PlayerPrefs.GetInt("SURVIVAL_MONEY") >= 65000) {
				BuyAlert1.enabled = true;
			} else {
				coinAlert.enabled = true;
			}
			// Set whichever prompt opened; only BuyAlert1 leads to a purchase, while coinOkClick
			// dismisses coinAlert.
			BUYINDEX = 2;
			DisButtonMap();
		} else {
			Application.LoadLevel("ChooseCountry");
		}
	}
	public void map3() {
		PlayerPrefs.SetInt("map",2);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		if(PlayerPrefs.GetInt("MAP_3_STATUS") == 0) {
			if(PlayerPrefs.GetInt("SURVIVAL_MONEY") >= 25000) {
				BuyAlert1.enabled = true;
			} else {
				coinAlert.enabled = true;
			}
			BUYINDEX = 3;
			DisButtonMap();
		} else {
			Application.LoadLevel("ChooseCountry");
		}
	}
	public void map4() {
		PlayerPrefs.SetInt("map",3);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		if(PlayerPrefs.GetInt("MAP_4_STATUS") == 0) {
			if(PlayerPrefs.GetInt("SURVIVAL_MONEY") >= 15000) {
				BuyAlert1.enabled = true;
			} else {
				coinAlert.enabled = true;
			}
			BUYINDEX = 4;
			DisButtonMap();
		} else {
			Application.LoadLevel("ChooseCountry");
		}
	}
	public void map5() {
		PlayerPrefs.SetInt("map",4);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		if(PlayerPrefs.GetInt("MAP_5_STATUS") == 0) {
			if(PlayerPrefs.GetInt("SURVIVAL_MONEY") >= 50000) {
				BuyAlert1.enabled = true;
			} else {
				coinAlert.enabled = true;
			}
			BUYINDEX = 5;
			DisButtonMap();
		} else {
			Application.LoadLevel("ChooseCountry");
		}
	}
	public void map6() {
		PlayerPrefs.SetInt("map",5);
		int sound = PlayerPrefs.GetInt("sound2");
		if(sound != 1)
		{
			GameObject TransitionObj = GameObject.Find("forSound");
			BGSound script = TransitionObj.GetComponent<BGSound>();
			script.BTEffect();
		}
		if(PlayerPrefs.GetInt("MAP_6_STATUS") == 0) {
			if(PlayerPrefs.GetInt("SURVIVAL_MONEY") >= 35000) {
				BuyAlert1.enabled = true;
			} else {
				coinAlert.enabled = true;
			}
			BUYINDEX = 6;
			DisButtonMap();
		} else {
			Application.LoadLevel("ChooseCountry");
		}
	}

	public void BuyAlertYes() {
		if(BUYINDEX == 2) {
			// The balance is read again because it may have changed since the prompt opened. If it
			// is now too low, nothing happens and the prompt stays open with the buttons disabled.
			if(PlayerPrefs.GetInt("SURVIVAL_MONEY") >= 65000) {
				// Any nonzero status unlocks the map; 10 is the value a purchase writes.
				PlayerPrefs.SetInt("MAP_2_STATUS",10);
				int tempCoin = PlayerPrefs.GetInt("SURVIVAL_MONEY");
				// Example: buying map 2 with 70000 coins leaves 5000.
				tempCoin-=65000;
				PlayerPrefs.SetInt("SURVIVAL_MONEY",tempCoin);
				// Switches to the unlocked texture at once, so the screen shows the purchase
				// without reloading; the player stays on this screen.
				MAP2.texture = allMAP[1];
				// Uses the cancel path to clear BUYINDEX, re-enable the buttons and hide the
				// prompt.
				BuyAlertNo();
			}
		}
		else if(BUYINDEX == 3) {
			if(PlayerPrefs.GetInt("SURVIVAL_MONEY") >= 25000) {
				PlayerPrefs.SetInt("MAP_3_STATUS",10);
				int tempCoin = PlayerPrefs.GetInt("SURVIVAL_MONEY");
				tempCoin-=25000;
				PlayerPrefs.SetInt("SURVIVAL_MONEY",tempCoin);
				MAP3.texture = allMAP[3];
				BuyAlertNo();
			}
		}
		else if(BUYINDEX == 4) {
			if(PlayerPrefs.GetInt("SURVIVAL_MONEY") >= 15000) {
				PlayerPrefs.SetInt("MAP_4_STATUS",10);
				int tempCoin = PlayerPrefs.GetInt("SURVIVAL_MONEY");
				tempCoin-=15000;
				PlayerPrefs.SetInt("SURVIVAL_MONEY",tempCoin);
				MAP4.texture = allMAP[5];
				BuyAlertNo();
			}
		}
		else if(BUYINDEX == 5) {
			if(PlayerPrefs.GetInt("SURVIVAL_MONEY") >= 50000) {
				PlayerPrefs.SetInt("MAP_5_STATUS",10);
				int tempCoin = PlayerPrefs.GetInt("SURVIVAL_MONEY");
				tempCoin-=50000;
				PlayerPrefs.SetInt("SURVIVAL_MONEY",tempCoin);
				MAP5.texture = allMAP[7];
				BuyAlertNo();
			}
		}
		else if(BUYINDEX == 6) {
			if(PlayerPrefs.GetInt("SURVIVAL_MONEY") >= 35000) {
				PlayerPrefs.SetInt("MAP_6_STATUS",10);
				int tempCoin = PlayerPrefs.GetInt("SURVIVAL_MONEY");
				tempCoin-=35000;
				PlayerPrefs.SetInt("SURVIVAL_MONEY",tempCoin);
				MAP6.texture = allMAP[9];
				BuyAlertNo();
			}
		}
	}
	public void BuyAlertNo() {
		// Clearing the index makes any later BuyAlertYes call do nothing until a locked map is
		// tapped again.
		BUYINDEX = 0;
		backBT.interactable = true;
		coinBT.interactable = true;
		map1_BT.interactable = true;
		map2_BT.interactable = true;
		map3_BT.interactable = true;
		map4_BT.interactable = true;
		map5_BT.interactable = true;
		map6_BT.interactable = true;
		BuyAlert1.enabled = false;
	}

	/// <summary>
	/// Dismisses the not-enough-coins prompt the same way BuyAlertNo dismisses the purchase prompt.
	/// </summary>
	public void coinOkClick() {
		BUYINDEX = 0;
		backBT.interactable = true;
		coinBT.interactable = true;
		map1_BT.interactable = true;
		map2_BT.interactable = true;
		map3_BT.interactable = true;
		map4_BT.interactable = true;
		map5_BT.interactable = true;
		map6_BT.interactable = true;
		coinAlert.enabled = false;
	}
}
