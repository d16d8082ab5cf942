/*
 * Shows one object from GOList at a time as a carousel that wraps at both ends, moved by the arrow
 * keys or the left and right buttons. The index of the shown object is stored under
 * truckSelected111, and getPlayHit stores it again before loading ChooseLocation.
 * WatchVideoToTruck stores the same index under MILAN and passes control to the Buttons component
 * on Main Camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectTruck : MonoBehaviour {

	public GameObject[] GOList;
	public Canvas TruckLockMenu;
	public Canvas NetAlert;
	/// <summary>
	/// _currentID is the index of the one active entry in GOList.
	/// </summary>
	int _currentID,_currentID1;
	public int SendLevel;
	public Text UserAmt;
	public Button BT1, BT2, BT3, BT4, BT7, BT8;

	void Start () 
	{
		_currentID=0;
		// Each visit starts from the first entry and overwrites any earlier choice.
		PlayerPrefs.SetInt("truckSelected111",_currentID);
		foreach (GameObject GO in GOList)
		{
			GO.SetActive(false);
		}
		ShowID(0);
	}


	void Update () 
	{
	// Key input moves the carousel without writing truckSelected111; getPlayHit writes it before
	// leaving, so the final choice is still saved.
	if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			ShowNext();
		}
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
		ShowPrevious();	
		}
	}

	void FixedUpdate () 
	{

	}

public void getLeftHit()
{
	// Each step resets MILAN to 0, so a value set by WatchVideoToTruck lasts only until the next
	// step.
	PlayerPrefs.SetInt("MILAN",0);
	int sound = PlayerPrefs.GetInt("sound2");
	if(sound != 1)
	{
		GameObject TransitionObj = GameObject.Find("forSound");
		BGSound script = TransitionObj.GetComponent<BGSound>();
		script.BTEffect();
	}
	ShowPrevious();
PlayerPrefs.SetInt("truckSelected111",_currentID);
}

public void getRightHit()
{
	PlayerPrefs.SetInt("MILAN",0);
	int sound = PlayerPrefs.GetInt("sound2");
	if(sound != 1)
	{
		GameObject TransitionObj = GameObject.Find("forSound");
		BGSound script = TransitionObj.GetComponent<BGSound>();
		script.BTEffect();
	}
	ShowNext();
PlayerPrefs.SetInt("truckSelected111",_currentID);
}


public void getPlayHit()
{
	int sound = PlayerPrefs.GetInt("sound2");
	if(sound != 1)
	{
		GameObject TransitionObj = GameObject.Find("forSound");
		BGSound script = TransitionObj.GetComponent<BGSound>();
		script.BTEffect();
	}
	PlayerPrefs.SetInt("truckSelected111",_currentID);
	Application.LoadLevel("ChooseLocation");
}



private void ShowNext()
{
	_currentID1++;
	ShowID(_currentID+1);
}


private void ShowPrevious()
{
	_currentID1--;
	ShowID(_currentID-1);
}

/// <summary>
/// Wraps indices that fall outside the list: with four entries, ShowID(4) becomes 0 and ShowID(-1)
/// becomes 3. GOList must not be empty.
/// </summary>
private void ShowID(int ID)
{
	if(ID<0)
	{
		ID = GOList.Length-1;
	}
	else if (ID > GOList.Length-1)
	{
		ID = 0;
	}
	// The old entry is hidden before the index changes, so exactly one entry stays active.
	GOList[_currentID].SetActive(false);
	_currentID = ID;
	GOList[_currentID].SetActive(true);
}
	public void coinOk() {
		BT1.interactable = true;
		BT2.interactable = true;
		BT3.interactable = true;
		BT4.interactable = true;
		BT7.interactable = true;
		BT8.interactable = true;
    }

	public void WatchVideoToTruck()
	{
		GameObject go = GameObject.Find("Main Camera");
		// If Main Camera or its Buttons component is not found, nothing is stored or called.
		if(go)
		{
			Buttons script = go.GetComponent<Buttons>();
			if(script)
			{
				PlayerPrefs.SetInt("MILAN",_currentID);
				script.UnlockTruck();
			}
		}
	}
}
