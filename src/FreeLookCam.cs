using UnityEngine;

/// <summary>
/// Shop camera: follows the car or the gun set on it, keeping the offset it starts with to the car.
/// </summary>
public class FreeLookCam : MonoBehaviour
{
	public Transform car, gun;
	private Transform target;
	private Vector3 offset;

	void Awake()
	{
		target = car;
		offset = transform.position - car.position;
	}

	void LateUpdate()
	{
		transform.position = target.position + offset;
	}

	public void changeTargetToCar()
	{
		target = car;
	}

	public void changeTargetToGun()
	{
		target = gun;
	}
}
