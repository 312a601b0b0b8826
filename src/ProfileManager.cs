/*
 * Owns the static Settings and UserProfile shared by all scenes, and wraps PlayerPrefs saving and
 * the DataEncryption options.
 */
using UnityEngine;
using com.dev.util.SecurityHelper;

public class ProfileManager : MonoBehaviour {
	public static Settings settings;
	public static UserProfile userProfile;
	// Use this for initialization
	public static void init(){
		// Both objects are rebuilt if either one is missing, so later init calls from other scenes
		// reuse the existing ones.
		if(settings==null || userProfile==null) {
			settings = new Settings();
			userProfile = new UserProfile();
			PlayerPrefs.Save();
		}
	}
	
	public static void saveAll() {
		PlayerPrefs.Save();
	}

    public static void deleteAll()
    {
        PlayerPrefs.DeleteAll();
    }

	public static void changeSecretKey(string password, int key){
		DataEncryption.changeSecretKey (password, key);
	}

	public static void createDelimiters( char[] seperator) {
		DataEncryption.changeDelimiters(seperator);
	}

	public static void toggleEncryption( bool value) {
		DataEncryption.toggleEncryption(value);
	}
}
