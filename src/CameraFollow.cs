/*
 * Chase camera for the selected car. During the start scene it holds still until the car pulls
 * ahead by distance, and then it turns the gameplay UI on. After that, LateUpdate places it at a
 * fixed height of 3.5, trailing the car by distance on z and easing x toward 75% of the car's x.
 * Once play starts, distance eases toward 3.3; in head-start mode this waits until the score
 * reaches 250, at which point the fire effects and head start are switched off. Static AddShake
 * calls add a decaying random jitter.
 */
using UnityEngine;

public class CameraFollow : ExtendBehaviour {
    public GameObject zombieStartScene;
	private GameObject leftFire;
	private GameObject rightFire;
    
	private Transform target;
	public float distance = 5.0f;
	public static bool flagStartScene;
	/// <summary>
	/// shake and shakeAmount are static so the static AddShake methods can set them, and Start
	/// resets both because static values outlive a scene reload.
	/// </summary>
	private static float shake = 0f;
	private static float shakeAmount = 0.35F;
	private bool flagShake = false;

	public override void Awake () 
	{
		base.Awake();
	}

	void Start()
	{
		target = GameController.selectedCarTransfrom;
		flagStartScene = true;
		shake = 0f;
		shakeAmount = 0.35F;
		leftFire = target.FindChild("Fire Left").gameObject;
		rightFire = target.FindChild("Fire Right").gameObject;
		if(GameData.isHeadStartEnable)
		{
            zombieStartScene.SetActive(true);
			leftFire.SetActive(true);
			rightFire.SetActive(true);
		}
	}

	void LateUpdate () 
	{
        // With time scale at zero the camera, and with it the shake countdown, stays frozen.
        if(Time.timeScale == 0)
        {
        	return;
        }
		if(target.position.z >= 0)
		{
			zombieStartScene.SetActive(false);
		}
		// While the start scene runs, the early return leaves the camera where it is until the
		// car's z passes the camera's z plus distance.
		if(flagStartScene)
		{
			if(target.position.z < transform.position.z + distance)
			{
				return;
			}
			GameController.Instance.gamePlayGUI.SetActive(true);
			flagStartScene = false;
		}
		else
		{
			if(GameData.isHeadStartEnable)
			{
				if(CarStats.totalScore.Value >= 250)
				{
					if(distance > 3.3f)
					{
						// A Lerp with factor deltaTime closes only a fraction of the gap each
						// frame, e.g. 5 with dt 0.02 gives 5 + (3.3 - 5) * 0.02 = 4.966. It never
						// lands exactly, so within 0.02 it snaps to 3.3.
						distance = Mathf.Lerp(distance, 3.3f, Time.deltaTime);
						if(distance <= 3.32f)
						{
							distance = 3.3f;
							leftFire.SetActive(false);
							rightFire.SetActive(false);
							GameData.isHeadStartEnable = false;
						}
					}
				}
					
			}
			else if(distance > 3.3f)
			{
				distance = Mathf.Lerp(distance, 3.3f, Time.deltaTime);
				if(distance <= 3.32f)
				{
					distance = 3.3f;
					leftFire.SetActive(false);
					rightFire.SetActive(false);
				}
			}
		}


		Vector3 targetPosition = transform.position;
		targetPosition.z = target.position.z - distance;
		targetPosition.x = Mathf.Lerp(targetPosition.x, target.position.x*0.75f, 3 * Time.deltaTime);

		//Shake
		if(shake > 0.1567f)
		{    	
			// AddShake sets shake to 1 and it drops by deltaTime each frame, so the jitter lasts
			// about 0.84 s before falling under the threshold, which resets both values. Meanwhile
			// the jitter radius fades toward zero.
			targetPosition += Random.insideUnitSphere * shakeAmount;
			shakeAmount = Mathf.Lerp(shakeAmount, 0, 3 * Time.deltaTime);
            shake -= Time.deltaTime;
		}
		else
		{
			shake = 0f;
			shakeAmount = 0.35F;
		}
		targetPosition.y = 3.5f;
		transform.position = targetPosition;
	}
	
	public static void AddShake(float shakeForce)
    {
        shake = 1f;
        shakeAmount = shakeForce;
    }
    
    public static void AddShake()
    {
        shake = 1f;
        shakeAmount = 0.35f;
    }
}
