/*
 * Makes the camera follow the transform in car, easing toward a wanted yaw and height and widening
 * its field of view with speed. FixedUpdate writes the wanted yaw into rotationVector.y.
 * LateUpdate eases toward that yaw, places the camera distance behind the target and turns to face
 * it. Nothing here sets car, so it must be assigned before the first update.
 */
using System;

[System.SerializableAttribute()]
public partial class helpCam : UnityEngine.MonoBehaviour
{
	public float distance;
	public float height;
	public float rotationDamping;
	public float heightDamping;
	public float zoomRacio;
	public float DefaultFOV;
	public UnityEngine.Transform car;
	public UnityEngine.Vector3 rotationVector;

	public helpCam()
	{
		this.distance = 6.4F;
		this.height = 1.4F;
		this.rotationDamping = 3F;
		this.heightDamping = 2F;
		this.zoomRacio = 0.5F;
		this.DefaultFOV = 60;
	}

	public virtual void Start()
	{
	}

	public virtual void LateUpdate()
	{
		float wantedRotationAngle = this.rotationVector.y;
		float wantedHeight = this.car.position.y + this.height;
		float currentRotationAngle = this.transform.eulerAngles.y;
		float currentHeight = this.transform.position.y;
		currentRotationAngle = UnityEngine.Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * UnityEngine.Time.deltaTime);
		// Height eases by heightDamping times frame time, so 2 at 0.02 s closes 4% of the gap each
		// frame.
		currentHeight = UnityEngine.Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * UnityEngine.Time.deltaTime);
		UnityEngine.Quaternion rotation = UnityEngine.Quaternion.Euler(0, currentRotationAngle, 0);
		this.transform.position = this.car.position;
		this.transform.position = (this.transform.position - (rotation * UnityEngine.Vector3.forward) * this.distance);
		UnityEngine.Vector3 position = this.transform.position;
		position.y = currentHeight;
		this.transform.position = position;
		this.transform.LookAt(this.car);
	}

	public virtual void FixedUpdate()
	{
		// Moving backward faster than 0.5 units per second in local z adds 140 degrees to the
		// wanted yaw.
		if (!(this.car.InverseTransformDirection(this.car.rigidbody.velocity).z >= -.5F))
		{
			this.rotationVector.y = (this.car.eulerAngles.y + 140);
		}
		else
		{
			this.rotationVector.y = this.car.eulerAngles.y;
		}
		float carSpeed = this.car.rigidbody.velocity.magnitude;
		this.camera.fieldOfView = (this.DefaultFOV + (carSpeed * this.zoomRacio));
	}

	public virtual void Main()
	{
	}
}
