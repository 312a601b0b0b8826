/*
 * Plays the game scene through Engine frames of 1/30 s. Each test sets GameData, CarStats or
 * profile values, loads ScenePlay, then moves the selected car or enables its CarDead component.
 * After waiting, it checks the cameras, the GUI objects and the car's parts. GameData.isNightMode
 * is not reset by Play.fresh, so the test that sets it clears it in finally.
 */
using UnityEngine;
using Xunit;

// The start of a run and the car's death, in the play scene as the example builds it.
public class PlayTests
{
	[Fact]
	public void TheRunFollowsTheChosenCarOnceItPassesTheCamera()
	{
		Play.fresh();
		GameData.car = GameData.CarType.FOOT_EAGLE_WHITE_V2;
		// Unlike Play.load, this runs no frame after loading.
		Engine.load("ScenePlay");
		GameController g = Play.find<GameController>();
		Transform car = GameController.selectedCarTransfrom;
		Transform cam = g.mainCamera.transform;
		Assert.Same(g.cars[3].transform, car);
		Assert.False(g.cars[0].activeSelf);
		// The car is still behind the camera's z of -10, so for a second the camera holds and the
		// play GUI stays hidden.
		car.position = new Vector3(2, 0, -20);
		Play.wait(1);
		Assert.False(g.gamePlayGUI.activeSelf);
		Assert.Equal(-10f, cam.position.z);
		// Once the car is past the camera at z -4, one frame shows the GUI and ends the start
		// scene.
		car.position = new Vector3(2, 0, -4);
		Engine.frame(Play.FRAME);
		Assert.True(g.gamePlayGUI.activeSelf);
		Assert.False(CameraFollow.flagStartScene);
		Play.wait(10);
		Assert.Equal(3.3f, Play.find<CameraFollow>().distance);
		// After 10 s the camera sits the follow distance behind the car, -4 - 3.3 = -7.3, with x
		// 1.5 for the car's x of 2 and y 3.5.
		Assert.Equal(-7.3f, cam.position.z, 3);
		Assert.Equal(1.5f, cam.position.x, 2);
		Assert.Equal(3.5f, cam.position.y);
	}

	[Fact]
	public void AHeadStartShowsTheFiresAndPullsInAfterAScoreOf250()
	{
		Play.fresh();
		GameData.isHeadStartEnable = true;
		Play.load("ScenePlay");
		Transform car = GameController.selectedCarTransfrom;
		CameraFollow follow = Play.find<CameraFollow>();
		Assert.True(car.FindChild("Fire Left").gameObject.activeSelf);
		Assert.True(car.FindChild("Fire Right").gameObject.activeSelf);
		Assert.True(follow.zombieStartScene.activeSelf);
		// Just under 250, the camera keeps the head-start distance of 5.
		CarStats.totalScore.Value = 249;
		Play.wait(5);
		Assert.Equal(5f, follow.distance);
		CarStats.totalScore.Value = 250;
		Play.wait(10);
		Assert.Equal(3.3f, follow.distance);
		Assert.False(car.FindChild("Fire Left").gameObject.activeSelf);
		Assert.False(GameData.isHeadStartEnable);
		Assert.True(follow.zombieStartScene.activeSelf);
		// The zombie start scene stays shown until the car is moved to the origin.
		car.position = new Vector3(0, 0, 0);
		Engine.frame(Play.FRAME);
		Assert.False(follow.zombieStartScene.activeSelf);
	}

	[Fact]
	public void AddShakeShakesTheCameraForAWhile()
	{
		Play.fresh();
		Play.load("ScenePlay");
		Transform cam = Play.find<GameController>().mainCamera.transform;
		// Six seconds let the camera settle before the shake, and 4 more bring it back to the same
		// x and z.
		Play.wait(6);
		Vector3 steady = cam.position;
		CameraFollow.AddShake(1f);
		Engine.frame(Play.FRAME);
		Assert.NotEqual(steady.x, cam.position.x);
		Play.wait(4);
		Assert.Equal(steady.x, cam.position.x, 2);
		Assert.Equal(steady.z, cam.position.z, 3);
	}

	[Fact]
	public void DeathExplodesDoublesTheKillsAndShowsGameOver()
	{
		UserProfile p = Play.fresh();
		// Counts 1 to 4 for the four offer items, so the offered count at the end equals the
		// recommended item's place in names.
		p.numberHeadStart.setValue(1);
		p.numberHealthPotion.setValue(2);
		p.numberMissileBox.setValue(3);
		p.numberDoubleReward.setValue(4);
		// With double reward on, death doubles the kills from 12 to 24.
		GameData.isDoubleReward = true;
		CarStats.totalKillZombie.Value = 12;
		Play.load("ScenePlay");
		GameController g = Play.find<GameController>();
		GameObject car = g.cars[0];
		car.GetComponent<CarDead>().enabled = true;
		Assert.True(g.sfxSounds[(int)GameController.SfxSoundType.explosion].isPlaying);
		Assert.Equal(24, CarStats.totalKillZombie.Value);
		Assert.False(g.gamePlayGUI.activeSelf);
		Assert.False(g.mainCamera.activeSelf);
		Assert.True(g.deathCamera.activeSelf);
		Assert.False(car.GetComponent<CarMovement>().enabled);
		Assert.False(car.GetComponent<CarStats>().enabled);
		Assert.False(car.GetComponent<Animator>().enabled);
		Assert.False(car.transform.FindChild("Headlights").gameObject.activeSelf);
		Assert.True(car.transform.FindChild("Smoke").gameObject.activeSelf);
		Rigidbody body = car.GetComponent<Rigidbody>();
		// The dead car falls under gravity with its x movement locked.
		Assert.Equal(RigidbodyConstraints.FreezePositionX, body.constraints);
		Assert.False(body.isKinematic);
		Assert.True(body.useGravity);

		CameraForDeath death = Play.find<CameraForDeath>();
		// The second death camera's view width before it starts to widen.
		float narrow = death.cam2.fieldOfView;
		Play.wait(1);
		Assert.True(death.cam1.enabled);
		// For the first second the first death camera is on, at height 0.417, and the second
		// camera's view does not change.
		Assert.Equal(0.417f, death.cam1.transform.position.y, 3);
		Assert.Equal(narrow, death.cam2.fieldOfView);
		Play.wait(1);
		Assert.False(death.cam1.enabled);
		Assert.True(death.cam2.enabled);
		// After two seconds the second camera takes over 10 ahead of the car in z and widens its
		// view, staying below 59.
		Assert.Equal(car.transform.position.z + 10f, death.transform.position.z);
		Assert.InRange(death.cam2.fieldOfView, narrow + 0.1f, 59f);
		Assert.False(g.gameoverGUI.activeSelf);
		Play.wait(4);
		Assert.True(g.gameoverGUI.activeSelf);
		string[] names = { "Head Start", "Health Potion", "Big Bullet Box", "Double Reward" };
		Assert.Equal((System.Array.IndexOf(names, g.recommendName.text) + 1).ToString(), g.offerCountItem.text);

		// Loading Shop restores the time scale that was set to 0.
		Time.timeScale = 0f;
		Play.load("Shop");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AtNightWithoutDoubleRewardTheCameraAndKillsStay()
	{
		Play.fresh();
		// Night mode with double reward left off by fresh: death neither doubles the kills nor
		// switches to the death camera.
		GameData.isNightMode = true;
		CarStats.totalKillZombie.Value = 12;
		try
		{
			Play.load("ScenePlay");
			GameController g = Play.find<GameController>();
			g.cars[0].GetComponent<CarDead>().enabled = true;
			Assert.Equal(12, CarStats.totalKillZombie.Value);
			Assert.True(g.mainCamera.activeSelf);
			Assert.False(g.deathCamera.activeSelf);
		}
		finally
		{
			GameData.isNightMode = false;
		}
	}
}
