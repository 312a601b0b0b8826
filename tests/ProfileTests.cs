/*
 * Checks that profile values survive a save and reload of the prefs file. It also checks that each
 * DataEncryption setting changes the stored text while the same number still reads back. A restart
 * is imitated by reopening PlayerPrefs and building the profile again with ProfileManager.init.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The profile's values through ProfileManager, PlayerPrefs and DataEncryption.
public class ProfileTests
{
	[Fact]
	public void SavedValuesComeBackAfterARestartAndDeleteAllClearsThem()
	{
		// A random name in the temp folder keeps runs apart, and the file is removed at the end.
		string file = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
		PlayerPrefs.open(file);
		ProfileManager.userProfile = null;
		ProfileManager.init();
		ProfileManager.userProfile.coin.setValue(1234);
		ProfileManager.userProfile.isMap2_Unlocked.setValue(true);
		ProfileManager.settings.musicVolume.setValue(0.25f);
		ProfileManager.userProfile.guns.guns[2].isBought = true;
		ProfileManager.userProfile.saveGunData();
		ProfileManager.userProfile.selectCar(3);
		ProfileManager.saveAll();

		PlayerPrefs.open(file);
		ProfileManager.userProfile = null;
		ProfileManager.init();
		Assert.Equal(1234, (int)ProfileManager.userProfile.coin);
		Assert.True(ProfileManager.userProfile.isMap2_Unlocked);
		Assert.Equal(0.25f, (float)ProfileManager.settings.musicVolume);
		Assert.True(ProfileManager.userProfile.guns.guns[2].isBought);
		Assert.Equal(3, ProfileManager.userProfile.shop.selectedCar);
		// Never set above, so the saved car selection leaves the gun selection at -1.
		Assert.Equal(-1, ProfileManager.userProfile.shop.selectedGun);

		ProfileManager.deleteAll();
		// After deleteAll, a new profile starts from defaults, among them 10 fuel.
		UserProfile fresh = new UserProfile();
		Assert.Equal(0, (int)fresh.coin);
		Assert.Equal(10, (int)fresh.fuel);
		Assert.False(fresh.guns.guns[2].isBought);
		Assert.Equal(0, fresh.shop.selectedCar);
		File.Delete(file);
	}

	[Fact]
	public void EachEncryptionSettingChangesTheStoredTextButNotTheValue()
	{
		PlayerPrefs.open(null);
		try
		{
			string before = store(1500);
			Assert.Equal("1500", before);
			ProfileManager.toggleEncryption(true);
			before = changed(before);
			ProfileManager.changeSecretKey("zombie", 7);
			before = changed(before);
			ProfileManager.createDelimiters(new char[] { '#', ';' });
			changed(before);
		}
		finally
		{
			// These settings are static, so they are put back to plain text, an empty key and the
			// single '|' delimiter for the other tests.
			ProfileManager.toggleEncryption(false);
			ProfileManager.changeSecretKey("", 0);
			ProfileManager.createDelimiters(new char[] { '|' });
		}
	}

	private static string store(int value)
	{
		// Cleared first, so only this write is read back.
		PlayerPrefs.DeleteAll();
		new IntProfileData("coin", 0).setValue(value);
		return PlayerPrefs.GetString("coin");
	}

	private static string changed(string before)
	{
		string after = store(1500);
		// The stored text must differ from the previous setting's text and not hold the number in
		// plain form, yet still read back as 1500.
		Assert.NotEqual(before, after);
		Assert.DoesNotContain("1500", after);
		Assert.Equal(1500, (int)new IntProfileData("coin", 0));
		return after;
	}
}
