/*
 * Player settings, each stored under its own key. Both volumes and sensitivity default to 1.0, and
 * touch control defaults to false, meaning tilt.
 */
using UnityEngine;

public class Settings {
	public FloatProfileData musicVolume;
	public FloatProfileData sfxVolume;
    public FloatProfileData sensitivity;
    public BoolProfileData touchControl;

	public Settings() {
		musicVolume = new FloatProfileData("music_volume",1.0f);
		sfxVolume = new FloatProfileData("sfx_volume",1.0f);
        sensitivity = new FloatProfileData("sensitivity", 1.0f);
        touchControl = new BoolProfileData("touch_control",false);
	}
}
