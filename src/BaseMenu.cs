/*
 * Base MonoBehaviour for the shop menu that holds Inspector-assigned references to panels, item
 * groups, and the labels and sprites that describe the selected car, gun, armor and missile. Each
 * protected init method turns a selected index into an info object from MenuData and copies its
 * fields into those labels. A subclass must set the matching selected index before calling the
 * init method.
 */
using UnityEngine;

public class BaseMenu : MonoBehaviour {
	
	public HeaderPanel					headerPanelScript;
	public OptionPanel					optionPanelScript;
	public ChooseMapPanel				chooseMapPanelScript;
	public PowerUpPanel					powerUpPanelScript;
	public FooterPanel					footerPanelScript;
	public SoundManager					soundManager;
	
	public GameObject					carsGroup;
	public GameObject					missilesGroup;
	public GameObject					gunsGroup;
	
	public GameObject[]					cars;
	public GameObject[]					missiles;
	public GameObject[]					guns;
	public CarArmor[]					armors;
	
	public GameObject					backgroundPanel;
	public GameObject					playButton;
	public GameObject					header;
	public GameObject					shopPanel;
	public GameObject					chooseMapPanel;
	public GameObject					powerUpPanel;
	public GameObject					optionPanel;
	public GameObject					quitGamePanel;
	public GameObject					missilesPanel;
	public GameObject					gunsPanel;
	public GameObject					armorPanel;
	public GameObject					carsPanel;
	public GameObject					buyByCoin;
	public GameObject					buyByZombie;
	public UILabel						buyByCoinLabel;
	public UILabel						buyByZombieLabel;
	public GameObject					buyFullversion;
	
	public UILabel						gunName;
	public UISprite						damageSprite;
	public UISprite						reloadSprite;
	
	public UILabel						carName;
	public UISprite						speedSprite;
	public UISprite						handlingSprite;
	public UISprite						durabilitySprite;
	public UILabel						numberBullet;
	
	public UILabel						armorName;
	public UILabel						armorDesc;
	
	public UISprite						missileDamage;
	public UISprite						missileAreaOfEffect;
	public UILabel						missileNumber;
	public UILabel						missileName;
	
	public FreeLookCam					freeLookCam;
	public GameObject 					fuelRefillRate;
	
	// Status	
	protected int						selectedCar;
	protected int						selectedArmor;
	protected int						selectedMissile;
	protected int						selectedGun;
	protected Vector3[]					initialGunPos;
	/// <summary>
	/// The attribute applies to selectedPanel below, which keeps it public for other scripts while
	/// hiding it from the Inspector.
	/// </summary>
	[HideInInspector]
	
	public MenuData.SHOP_PANEL			selectedPanel;
	protected MenuData.SHOP_PANEL		previousPanel;	
	
	protected CarInfo					carInfo;
	protected GunInfo					gunInfo;
	protected ArmorInfo					armorInfo;
	protected MissileInfo				missileInfo;
	protected GameObject				mainCamObject;
	
	public BaseMenu() {
	}
	
	protected void initGunInfo() {
		// get gun info
		gunInfo						= MenuData.getGunInfo(selectedGun);
		
		// init name
		gunName.text	= gunInfo.name;
	}
	
	protected void initArmorInfo() {
		// get armor info
		armorInfo					= MenuData.getArmorInfo(selectedArmor);
		
		
		// init name
		armorName.text	= armorInfo.name;
		// Both labels come from the same lookup, so the name and description always describe one
		// armor.
		armorDesc.text	= armorInfo.desc;
	}
	
	protected void initCarInfo() {
		// get car info
		carInfo						= MenuData.getCarInfo(selectedCar);
		
		// init name
		carName.text	= carInfo.name;
		// The bullet stat is scaled by 100 for display, so a value of 0.5 shows as 50.
		numberBullet.text	= (carInfo.bullet*100.0f).ToString();
	}
	
	protected void initMissileInfo() {
		// get missile info
		missileInfo					= MenuData.getMissileInfo(selectedMissile);
		
		// init name
		missileName.text	= missileInfo.name;
		// This reads the owned count from the loaded profile, so ProfileManager must hold a user
		// profile and selectedMissile must be a valid index into its missile list.
		missileNumber.text	= "Currently owned: "+ProfileManager.userProfile.missiles.missiles[selectedMissile].number.ToString();
	}
}
