/*
 * Removes its object after a random lifetime between minLife and maxLife seconds, checking the
 * deadline each frame.
 */
using System;

[System.SerializableAttribute()]
public partial class muzzleFlash : UnityEngine.MonoBehaviour
{
	public float minLife;
	public float maxLife;
	public float destroyTime;
	public float angle;

	public muzzleFlash()
	{
		this.minLife = 0.05F;
		this.maxLife = 0.1F;
	}

	public virtual void Start()
	{
		this.destroyTime = (UnityEngine.Time.time + UnityEngine.Random.Range(this.minLife, this.maxLife));
		// The integer Range excludes 3, so angle is 0, 90 or 180.
		this.angle = (90 * UnityEngine.Mathf.Round(UnityEngine.Random.Range(0, 3)));
	}

	public virtual void Update()
	{
		if (!(UnityEngine.Time.time <= this.destroyTime))
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
