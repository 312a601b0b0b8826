/*
 * Runs the car's death whenever the component is enabled. It plays the explosion, hides the
 * gameplay UI, swaps two object sets, switches to the death camera outside night mode, and stops
 * movement and stats. It then frees the rigidbody and throws it with upward, forward, explosive
 * and spinning forces. Once 5.5 seconds have passed, Update fills the game-over panel with a
 * randomly chosen item offer and shows it. Destroying the object sets time scale back to 1.
 */
using UnityEngine;

public class CarDead : ExtendBehaviour 
{
	public Animator mayCua;
	public GameObject[] gameObjDisableWhenDead;
	public GameObject[] gameObjEnableWhenDead;
	private CarMovement carControl;
	private CarStats carStats;

	private float timer = 0;
	public override void Awake()
	{
		base.Awake();
		carControl = GetComponent<CarMovement>();
		carStats = GetComponent<CarStats>();
	}

	void OnEnable() 
	{
		GameController.Instance.PlaySfxSound (GameController.SfxSoundType.explosion);
		GameController.Instance.gamePlayGUI.SetActive(false);
		if(GameData.isDoubleReward)
		{
            // The double reward doubles this run's zombie kill count at the moment of death.
            CarStats.totalKillZombie.Value *= 2;
            
		}
		
		if(mayCua) mayCua.enabled = false;
			
		for(int i=0; i<gameObjDisableWhenDead.Length; i++)
		{
			gameObjDisableWhenDead[i].SetActive(false);
		}
        
        for(int i=0; i<gameObjEnableWhenDead.Length; i++)
		{
			gameObjEnableWhenDead[i].SetActive(true);
		}
        
        if(!GameData.isNightMode)
        {
        	GameController.Instance.mainCamera.SetActive(false);
        	GameController.Instance.deathCamera.SetActive(true);
        }
		carControl.enabled = false;
		carStats.enabled = false;
		
		rigidbody.constraints = RigidbodyConstraints.None;
		// The second assignment replaces the first, leaving only X position frozen, so the wreck
		// moves only in the Y–Z plane.
		rigidbody.constraints = RigidbodyConstraints.FreezePositionX;
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;
		rigidbody.maxAngularVelocity = 20;
		rigidbody.angularDrag = 1;
		// These forces use the default force mode, so how far the wreck flies depends on the
		// body's mass.
		rigidbody.AddForce(0, 300, 1000);
		// The first blast sits 1–3 units to a random side, 1 below and 3 behind the car; the
		// second sits to a random side at 1 above. Falloff is linear over radius 50, so at about
		// 3.3 units the first gives roughly 500 * (1 - 3.3 / 50) ≈ 467.
		rigidbody.AddExplosionForce(500, transform.position + new Vector3(Random.Range(1f,3f) * Mathf.Sign(Random.value-0.5f), -1, -3),50);
		rigidbody.AddExplosionForce(200, transform.position + new Vector3(Random.Range(-3f,2f) * Mathf.Sign(Random.value-0.5f), 1, 0),50);
		
		// Rotating forward by random Euler angles gives a unit-length torque axis tipped 30–100
		// degrees in pitch with small yaw and roll. The spin strength stays the same and only its
		// direction varies.
		rigidbody.AddTorque(Quaternion.Euler(Random.Range(30f, 100f), Random.Range(-30f, 30f), Random.Range(-30f, 30f)) * Vector3.forward);
		
	}
	
	void Update()
	{
		timer += Time.deltaTime;
		if(timer > 5.5f)
		{
			
			// Checking whether the panel is active means the offer is picked and written only
			// once, on the first frame past 5.5 seconds.
			if(GameController.Instance.gameoverGUI.activeSelf == false)
			{
				// Integer Range excludes its upper bound, so rx runs from 0 to 3 and each of the
				// four offers has an equal chance.
				int rx = Random.Range(0, 4);
				switch(rx)
				{
				case 0:
					GameController.Instance.recommendSprite.spriteName = "Re_Headstart";
					GameController.Instance.recommendName.text = "Head Start";
					GameController.Instance.recommendDescription.text = "400M unstoppable";
                    GameController.Instance.offerCountItem.text = ProfileManager.userProfile.numberHeadStart.ToString();
                        
					break;
				case 1:
					GameController.Instance.recommendSprite.spriteName = "Re_HP";
					GameController.Instance.recommendName.text = "Health Potion";
					GameController.Instance.recommendDescription.text = "Bonus 100HP";
                    GameController.Instance.offerCountItem.text = ProfileManager.userProfile.numberHealthPotion.ToString();
					break;
				case 2:
					GameController.Instance.recommendSprite.spriteName = "Re_Missile";
					GameController.Instance.recommendName.text = "Big Bullet Box";
					GameController.Instance.recommendDescription.text = "Bonus 50 missiles";
                    GameController.Instance.offerCountItem.text = ProfileManager.userProfile.numberMissileBox.ToString();
					break;
				case 3:
					GameController.Instance.recommendSprite.spriteName = "Re_X2";
					GameController.Instance.recommendName.text = "Double Reward";
					GameController.Instance.recommendDescription.text = "Double zombie point";	
                    GameController.Instance.offerCountItem.text = ProfileManager.userProfile.numberDoubleReward.ToString();
					break;
				default:
					GameController.Instance.recommendSprite.spriteName = "Re_Headstart";
					GameController.Instance.recommendName.text = "Head Start";
					GameController.Instance.recommendDescription.text = "400M unstoppable";
                    GameController.Instance.offerCountItem.text = ProfileManager.userProfile.numberHeadStart.ToString();
					break;
				}
                
				GameController.Instance.gamePlayGUI.SetActive(false);
				GameController.Instance.gameoverGUI.SetActive(true);
			}	
		}
	}

	void OnDestroy()
	{
		Time.timeScale = 1;
	}
}
