/*
 * Death view: until the timer passes 1.5 seconds, cam1 rides the car slightly above and ahead of
 * it with the car's rotation. Then cam2 takes over, keeps 10 units ahead of the car on z and eases
 * its field of view toward 60.
 */
using UnityEngine;

public class CameraForDeath : MonoBehaviour {
	
	public Camera cam1;
	public Camera cam2;
	private Transform target;
	private Transform tr;
	private float timer = 0;
	// Use this for initialization
	void OnEnable () 
	{
		target = GameController.selectedCarTransfrom;
		tr = transform;
		cam1.enabled = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		timer += Time.deltaTime;
		if(timer > 1.5f)
		{
			if(cam1.enabled == true)
			{
				cam1.enabled = false;
				cam2.enabled = true;
			}
		
			cam2.fieldOfView = Mathf.Lerp(cam2.fieldOfView, 60f, Time.deltaTime);
		}
	}
	
	void LateUpdate()
	{

		// Only z tracks the car here; x and y keep this object's own position.
		if(cam2.enabled == true)
		{
			Vector3 pos = tr.position;
			pos.z = target.position.z + 10f;
			tr.position = pos;
		}
		else
		{
			Vector3 pos = target.position;
			pos.y = target.position.y + 0.417f;
			pos.z = target.position.z + 0.5f;
			cam1.transform.position = pos;
			cam1.transform.rotation = target.rotation;
		}
	}
}
