/*
 * Turns this object each frame to face the current objective of the player's truck, chosen by the
 * stored index truckSelected111. Start resolves the finish gate for that index and the Flag child
 * under each of six root objects named 1, 7, 9, 12, 14 and 20, one per index in that order. Update
 * points at any object tagged FLAG while one exists. Otherwise, if the selected truck's Flag child
 * is active it points at the finish gate, and if not it calls the matching enemyN method, which
 * points at another truck whose flag1 is active.
 */
using UnityEngine;

public class SetArrow : MonoBehaviour 
{  
    public GameObject Flag1;
    public GameObject Flag2;
    public GameObject Flag3;
    public GameObject Flag4;
    public GameObject Flag5;
    public GameObject Flag6;
    /// <summary>
    /// Read once in Start; later changes to the stored value are not seen by Update.
    /// </summary>
    int truckSelected;
	/// <summary>
	/// Gate for the selected index, targeted once that truck's Flag child is active.
	/// </summary>
	private GameObject FinishPoint;
    /// <summary>
    /// Looked up again every frame in Update rather than cached, so a FLAG-tagged object appearing
    /// or being destroyed takes effect on the next frame.
    /// </summary>
    private GameObject Start_Flag;

	void Start () 
	{
        truckSelected = PlayerPrefs.GetInt("truckSelected111");

        // Index 0 to 4 maps to gate1_reach through gate5_reach; any other value, including 5 or a
        // negative number, maps to gate6_reach. For example, index 2 gives gate3_reach.
        if (truckSelected == 0)
        {
            FinishPoint = GameObject.Find("gate1_reach");
        }
        else if (truckSelected == 1)
        {
            FinishPoint = GameObject.Find("gate2_reach");
        }
        else if (truckSelected == 2)
        {
            FinishPoint = GameObject.Find("gate3_reach");
        }
        else if (truckSelected == 3)
        {
            FinishPoint = GameObject.Find("gate4_reach");
        }
        else if (truckSelected == 4)
        {
            FinishPoint = GameObject.Find("gate5_reach");
        }
        else 
        {
            FinishPoint = GameObject.Find("gate6_reach");
        }
	     
         // A leading slash makes Find match only a root object with that name, then its child
         // Flag. Find returns only active objects, so each Flag must be active when Start runs or
         // the .gameObject access throws. Any inspector values of these fields are overwritten
         // here.
         Flag1 = GameObject.Find("/1/Flag").gameObject;
         Flag2 = GameObject.Find("/7/Flag").gameObject;
         Flag3 = GameObject.Find("/9/Flag").gameObject;
         Flag4 = GameObject.Find("/12/Flag").gameObject;
         Flag5 = GameObject.Find("/14/Flag").gameObject;
         Flag6 = GameObject.Find("/20/Flag").gameObject;
	}
  void Update () 
	{
        // FindGameObjectWithTag returns null when no active object has the tag, and the bool test
        // on a Unity object is false for null or destroyed objects.
        Start_Flag = GameObject.FindGameObjectWithTag("FLAG");
        if (Start_Flag)
        {
            // A FLAG-tagged object takes priority over every per-truck rule below.
            transform.LookAt(Start_Flag.transform);
        }
        else if (truckSelected == 0)
        {
            // Each branch pairs the index with one Flag: 0 with Flag1 under root 1, 1 with Flag2
            // under root 7, and so on to Flag6 under root 20. The same index picks the enemyN
            // method that leaves out that root.
            if (Flag1.activeSelf)
            {
                transform.LookAt(FinishPoint.transform);
            }
            else
            {
                enemy1();
            }
        }
        else if (truckSelected == 1)
        {
            if (Flag2.activeSelf)
            {
                transform.LookAt(FinishPoint.transform);
            }
            else
            {
                enemy2();
            }
        }
        else if (truckSelected == 2)
        {
            if (Flag3.activeSelf)
            {
                transform.LookAt(FinishPoint.transform);
            }
            else
            {
                enemy3();
            }
        }
        else if (truckSelected == 3)
        {
            if (Flag4.activeSelf)
            {
                transform.LookAt(FinishPoint.transform);
            }
            else
            {
                enemy4();
            }
        }
        else if (truckSelected == 4)
        {
            if (Flag5.activeSelf)
            {
                transform.LookAt(FinishPoint.transform);
            }
            else
            {
                enemy5();
            }
        }
        else
        {
            // Covers every index outside 0 to 4, matching Start's choice of gate6_reach.
            if (Flag6.activeSelf)
            {
                transform.LookAt(FinishPoint.transform);
            }
            else
            {
                enemy6();
            }
        }
	}
    /// <summary>
    /// Checks run in order and each match calls LookAt again, so when several trucks have flag1
    /// active the last one checked wins. For example, with roots 9 and 20 both active, the arrow
    /// ends facing root 20. If none qualifies, the rotation stays as the previous frame left it.
    /// </summary>
    public void enemy1()
    {
        // Each root must exist and be active, since Find returns null otherwise and the tag read
        // would throw. These lookups repeat every frame this path is taken.
        GameObject car2 = GameObject.Find("7");
        GameObject car3 = GameObject.Find("9");
        GameObject car4 = GameObject.Find("12");
        GameObject car5 = GameObject.Find("14");
        GameObject car6 = GameObject.Find("20");

        // Only a root tagged Enemy2 is read as EnemyTruckControl2; any other tag on it skips this
        // truck.
        if (car2.tag == "Enemy2")
        {
            EnemyTruckControl2 carControl = car2.GetComponent<EnemyTruckControl2>();
            // The active state of the control script's flag1 object decides whether this truck
            // becomes the target.
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car2.transform);
            }

        }
        if (car3.tag == "Enemy3")
        {
            EnemyTruckControl3 carControl = car3.GetComponent<EnemyTruckControl3>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car3.transform);
            }
        }
        if (car4.tag == "Enemy4")
        {
            EnemyTruckControl4 carControl = car4.GetComponent<EnemyTruckControl4>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car4.transform);
            }
        }
        if (car5.tag == "Enemy5")
        {
            EnemyTruckControl5 carControl = car5.GetComponent<EnemyTruckControl5>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car5.transform);
            }
        }
        if (car6.tag == "Enemy6")
        {
            EnemyTruckControl6 carControl = car6.GetComponent<EnemyTruckControl6>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car6.transform);
            }
        }
    }
    /// <summary>
    /// Same scan as enemy1 but over roots 1, 9, 12, 14 and 20, leaving out root 7; later matches
    /// still override earlier ones.
    /// </summary>
    public void enemy2()
    {
        GameObject car1 = GameObject.Find("1");
        GameObject car3 = GameObject.Find("9");
        GameObject car4 = GameObject.Find("12");
        GameObject car5 = GameObject.Find("14");
        GameObject car6 = GameObject.Find("20");

        if (car1.tag == "Enemy1")
        {
            EnemyTruckControl1 carControl = car1.GetComponent<EnemyTruckControl1>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car1.transform);
            }

        }
        if (car3.tag == "Enemy3")
        {
            EnemyTruckControl3 carControl = car3.GetComponent<EnemyTruckControl3>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car3.transform);
            }
        }
        if (car4.tag == "Enemy4")
        {
            EnemyTruckControl4 carControl = car4.GetComponent<EnemyTruckControl4>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car4.transform);
            }
        }
        if (car5.tag == "Enemy5")
        {
            EnemyTruckControl5 carControl = car5.GetComponent<EnemyTruckControl5>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car5.transform);
            }
        }
        if (car6.tag == "Enemy6")
        {
            EnemyTruckControl6 carControl = car6.GetComponent<EnemyTruckControl6>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car6.transform);
            }
        }
    }
    /// <summary>
    /// Same scan, leaving out root 9.
    /// </summary>
    public void enemy3()
    {
        GameObject car1 = GameObject.Find("1");
        GameObject car2 = GameObject.Find("7");
        GameObject car4 = GameObject.Find("12");
        GameObject car5 = GameObject.Find("14");
        GameObject car6 = GameObject.Find("20");

        if (car1.tag == "Enemy1")
        {
            EnemyTruckControl1 carControl = car1.GetComponent<EnemyTruckControl1>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car1.transform);
            }

        }
        if (car2.tag == "Enemy2")
        {
            EnemyTruckControl2 carControl = car2.GetComponent<EnemyTruckControl2>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car2.transform);
            }
        }
        if (car4.tag == "Enemy4")
        {
            EnemyTruckControl4 carControl = car4.GetComponent<EnemyTruckControl4>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car4.transform);
            }
        }
        if (car5.tag == "Enemy5")
        {
            EnemyTruckControl5 carControl = car5.GetComponent<EnemyTruckControl5>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car5.transform);
            }
        }
        if (car6.tag == "Enemy6")
        {
            EnemyTruckControl6 carControl = car6.GetComponent<EnemyTruckControl6>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car6.transform);
            }
        }
    }
    /// <summary>
    /// Same scan, leaving out root 12.
    /// </summary>
    public void enemy4()
    {
        GameObject car1 = GameObject.Find("1");
        GameObject car2 = GameObject.Find("7");
        GameObject car3 = GameObject.Find("9");
        GameObject car5 = GameObject.Find("14");
        GameObject car6 = GameObject.Find("20");

        if (car1.tag == "Enemy1")
        {
            EnemyTruckControl1 carControl = car1.GetComponent<EnemyTruckControl1>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car1.transform);
            }

        }
        if (car2.tag == "Enemy2")
        {
            EnemyTruckControl2 carControl = car2.GetComponent<EnemyTruckControl2>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car2.transform);
            }
        }
        if (car3.tag == "Enemy3")
        {
            EnemyTruckControl3 carControl = car3.GetComponent<EnemyTruckControl3>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car3.transform);
            }
        }
        if (car5.tag == "Enemy5")
        {
            EnemyTruckControl5 carControl = car5.GetComponent<EnemyTruckControl5>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car5.transform);
            }
        }
        if (car6.tag == "Enemy6")
        {
            EnemyTruckControl6 carControl = car6.GetComponent<EnemyTruckControl6>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car6.transform);
            }
        }
    }
    /// <summary>
    /// Same scan, leaving out root 14.
    /// </summary>
    public void enemy5()
    {
        GameObject car1 = GameObject.Find("1");
        GameObject car2 = GameObject.Find("7");
        GameObject car3 = GameObject.Find("9");
        GameObject car4 = GameObject.Find("12");
        GameObject car6 = GameObject.Find("20");

        if (car1.tag == "Enemy1")
        {
            EnemyTruckControl1 carControl = car1.GetComponent<EnemyTruckControl1>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car1.transform);
            }

        }
        if (car2.tag == "Enemy2")
        {
            EnemyTruckControl2 carControl = car2.GetComponent<EnemyTruckControl2>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car2.transform);
            }
        }
        if (car3.tag == "Enemy3")
        {
            EnemyTruckControl3 carControl = car3.GetComponent<EnemyTruckControl3>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car3.transform);
            }
        }
        if (car4.tag == "Enemy4")
        {
            EnemyTruckControl4 carControl = car4.GetComponent<EnemyTruckControl4>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car4.transform);
            }
        }
        if (car6.tag == "Enemy6")
        {
            EnemyTruckControl6 carControl = car6.GetComponent<EnemyTruckControl6>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car6.transform);
            }
        }
    }
    /// <summary>
    /// Same scan, leaving out root 20. Root 14 is checked last, so if its flag1 is active it wins
    /// over every other truck.
    /// </summary>
    public void enemy6()
    {
        GameObject car1 = GameObject.Find("1");
        GameObject car2 = GameObject.Find("7");
        GameObject car3 = GameObject.Find("9");
        GameObject car4 = GameObject.Find("12");
        GameObject car5 = GameObject.Find("14");

        if (car1.tag == "Enemy1")
        {
            EnemyTruckControl1 carControl = car1.GetComponent<EnemyTruckControl1>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car1.transform);
            }

        }
        if (car2.tag == "Enemy2")
        {
            EnemyTruckControl2 carControl = car2.GetComponent<EnemyTruckControl2>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car2.transform);
            }
        }
        if (car3.tag == "Enemy3")
        {
            EnemyTruckControl3 carControl = car3.GetComponent<EnemyTruckControl3>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car3.transform);
            }
        }
        if (car4.tag == "Enemy4")
        {
            EnemyTruckControl4 carControl = car4.GetComponent<EnemyTruckControl4>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car4.transform);
            }
        }
        if (car5.tag == "Enemy5")
        {
            EnemyTruckControl5 carControl = car5.GetComponent<EnemyTruckControl5>();
            if (carControl.flag1.activeSelf)
            {
                transform.LookAt(car5.transform);
            }
        }
    }
}
