/*
 * Plays background music and click sounds at the saved volumes. Update copies a changed music
 * volume every frame, and each click reads the effects volume when it plays.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource backgroundMusic, click;

	// Use this for initialization
	void Start () 
    {
        backgroundMusic.volume = ProfileManager.settings.musicVolume;
        backgroundMusic.Play();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (backgroundMusic.volume != ProfileManager.settings.musicVolume)
        {
            backgroundMusic.volume = ProfileManager.settings.musicVolume;
        }
	}

    public void playClick()
    {
        click.volume = ProfileManager.settings.sfxVolume;
        click.Play();
    }
}
