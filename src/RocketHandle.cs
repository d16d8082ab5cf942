/*
 * A projectile that explodes on contact: touching anything tagged with one of the enemy tags,
 * Player or Ground spawns the BlastEfect prefab from Resources at its position and removes the
 * rocket.
 */
using UnityEngine;

public class RocketHandle : MonoBehaviour 
{
	private Rigidbody MyRigid;
	private bool IsTarget;
	private GameObject Target;
	private Vector3 TempObj;
	private float DevideDistance;
	
	// Use this for initialization
	void Start () 
	{
        
		// Self-destructs after 10 seconds even if it never hits anything.
		Destroy (gameObject,10);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnTriggerEnter(Collider other)
	{
		
        // Both branches act the same way; colliders with any other tag are ignored.
        if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Enemy1" || other.gameObject.tag == "Enemy2" || other.gameObject.tag == "Enemy3" || other.gameObject.tag == "Enemy4" || other.gameObject.tag == "Enemy5" || other.gameObject.tag == "Enemy6" || other.gameObject.tag == "Player") 
		{

			Instantiate (Resources.Load ("BlastEfect") as GameObject, transform.position +new Vector3(0,0,0), Quaternion.Euler(0,0,0));
	
	
			Destroy(gameObject);
		}
        if (other.gameObject.tag == "Ground")
        {

            Instantiate(Resources.Load("BlastEfect") as GameObject, transform.position + new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));


            Destroy(gameObject);
        }
	}
	
	
	
}
