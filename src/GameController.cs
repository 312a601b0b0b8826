using UnityEngine;

/// <summary>
/// Play scene controller: picks the car that GameData.car names and holds the scene's GUIs,
/// cameras and sounds for the car scripts.
/// </summary>
public class GameController : MonoBehaviour
{
	public enum SfxSoundType
	{
		explosion
	}

	public static GameController Instance;
	public static Transform selectedCarTransfrom;

	public GameObject[] cars;
	public AudioSource[] sfxSounds;
	public GameObject gamePlayGUI, gameoverGUI, mainCamera, deathCamera;
	public UISprite recommendSprite;
	public UILabel recommendName, recommendDescription, offerCountItem;

	void Awake()
	{
		Instance = this;
		// Only the chosen car is in the run.
		for (int i = 0; i < cars.Length; i++)
		{
			cars[i].SetActive(i == (int)GameData.car);
		}
		selectedCarTransfrom = cars[(int)GameData.car].transform;
	}

	public void PlaySfxSound(SfxSoundType type)
	{
		sfxSounds[(int)type].Play();
	}
}
