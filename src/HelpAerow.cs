/*
 * Turns a helper arrow each frame toward the current goal: the flag on the field while it is out,
 * then the gate named gate1_reach while truck 7 carries the flag, then truck 14 while it carries
 * it, and otherwise truck 12. Start hides the flag markers of trucks 7 and 14 so that neither
 * begins holding the flag.
 */
using UnityEngine;

public class HelpAerow : MonoBehaviour 
{
	private GameObject Flag1;
	private int temp;

	private GameObject FinishPoint;

	private GameObject Start_Flag;

	private GameObject Enemycar;

	private GameObject EnemycarFlag;

	private GameObject SmashCar;

	private void Start()

	{

		FinishPoint = GameObject.Find ("gate1_reach");

		Flag1 = GameObject.Find("/7/Flag").gameObject;
		Start_Flag = GameObject.FindGameObjectWithTag ("FLAG");

		Flag1.SetActive(false);


		

		Enemycar = GameObject.Find ("14").gameObject;
		EnemycarFlag = GameObject.Find ("14/Flag").gameObject;

		SmashCar = GameObject.Find ("12");

		

		EnemycarFlag.SetActive (false);

	}



	private void Update () 

	{
		if (Start_Flag.activeSelf) {
			transform.LookAt (Start_Flag.transform);
		} else if (Flag1.activeSelf) {
			transform.LookAt (FinishPoint.transform);
		} else if (EnemycarFlag.activeSelf) {
			transform.LookAt (Enemycar.transform);
		} else {
			transform.LookAt (SmashCar.transform);
		}

	}
}
