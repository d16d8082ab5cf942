/*
 * Drives whole races through the example's host with text commands and checks what the player
 * would see and feel: the help banner and pause at start, flag textures, clock and score, truck
 * driving and booster, weapons, flag delivery and end of race, and hits that throw trucks in the
 * air. Each class derives from Play, so every test starts on a freshly reset engine. Trucks are
 * named by scene objects: truck choice 0 puts the player in "1", 1 in "7" and 2 in "9".
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceStartTests : Play {

	/// <summary>
	/// Until HelpMenuClose is clicked, time stays frozen, so a second of run leaves the clock at
	/// 00:00.
	/// </summary>
	[Fact]
	public void RaceWaitsForTheHelpBannerThenStarts () {
		PlayerPrefs.SetInt("truckSelected111", 2);
		PlayerPrefs.SetInt("symbol", 5);
		Do("load green ground raxcing");
		Assert.Equal("banner5", Get<RawImage>("HelpBanner").texture.name);
		Run(1);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("00:00", Get<Text>("timer").text);
		Do("click PlayAreaMenu HelpMenuClose");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Sound().engineSound.isPlaying);
		Assert.True(Sound().hornSound.isPlaying);
		Assert.False(Get<Canvas>("HelpMenu").enabled);
		Timer timer = Get<Timer>("PlayAreaMenu");
		// Symbol 5 is expected on the player truck, whose renderer here is r3.
		Assert.Same(timer.m5, timer.r3.materials);
		Assert.True(timer.bullet.enabled);
		Assert.True(timer.rocket.enabled);
		Assert.Equal(-1.4f, timer.bullet.rectTransform.pivot.y);
		Assert.Same(Obj("9").transform, Get<CarCamera>("Main Camera").car);
	}

	/// <summary>
	/// Asserts the exact material per rival for symbols 3 and 8; a high symbol is expected to reach
	/// back to low materials, m1 for r2 with symbol 8 where symbol 3 gives m7.
	/// </summary>
	[Fact]
	public void RivalsWearTheOtherHalfOfTheFlags () {
		Race(0, 3);
		Timer timer = Get<Timer>("PlayAreaMenu");
		Assert.Same(timer.m3, timer.r1.materials);
		Assert.Same(timer.m7, timer.r2.materials);
		Assert.Same(timer.m11, timer.r6.materials);
		Race(0, 8);
		timer = Get<Timer>("PlayAreaMenu");
		Assert.Same(timer.m8, timer.r1.materials);
		Assert.Same(timer.m1, timer.r2.materials);
		Assert.Same(timer.m5, timer.r6.materials);
	}

	[Fact]
	public void WeaponIconsFollowTheTruck () {
		Race(1);
		Timer timer = Get<Timer>("PlayAreaMenu");
		Assert.False(timer.bullet.enabled);
		Assert.True(timer.rocket.enabled);
		Assert.Equal(-1.4f, timer.rocket.rectTransform.pivot.y);
	}

	/// <summary>
	/// 64.98 seconds of play is expected to read 01:05.
	/// </summary>
	[Fact]
	public void ClockCountsMinutesAndSecondsFromTheLoad () {
		Race(0);
		Run(64.98f);
		Assert.Equal("01:05", Get<Text>("timer").text);
	}

	/// <summary>
	/// Worked score: 3 coins at 10 plus 2 hits at 30 gives 90; the flag count is shown on its own
	/// and adds nothing.
	/// </summary>
	[Fact]
	public void ScoreIsTenACoinAndThirtyAHit () {
		Race(0);
		Timer timer = Get<Timer>("PlayAreaMenu");
		timer.COIN_COUNT = 3;
		timer.HITCOUNT = 2;
		timer.FLAG_COUNT = 4;
		Run(0.02f);
		Assert.Equal("90", timer.coinTXT.text);
		Assert.Equal("4", timer.flagTXT.text);
	}
}

/// <summary>
/// In these races the player truck is "1" for choice 0 and "7" for choice 1.
/// </summary>
public class PlayerTruckTests : Play {

	/// <summary>
	/// Full forward gives 10 rear torque, half left gives -20 on both front wheels, and full
	/// reverse gives -7.
	/// </summary>
	[Fact]
	public void AxesSteerAndDriveTheRearWheels () {
		Race(0);
		TruckControl truck = Get<TruckControl>("1");
		Do("axis Vertical 1");
		Do("axis Horizontal -0.5");
		Run(0.02f);
		Assert.Equal(-20f, truck.FrontLeftWheel.steerAngle);
		Assert.Equal(-20f, truck.FrontRightWheel.steerAngle);
		Assert.Equal(10f, truck.RearLeftWheel.motorTorque);
		Assert.Equal(0f, truck.RearRightWheel.brakeTorque);
		Do("axis Vertical -1");
		Run(0.02f);
		Assert.Equal(-7f, truck.RearRightWheel.motorTorque);
	}

	/// <summary>
	/// A velocity of 20 on truck 1 counts as over top speed, so torque drops to 0 and a brake of 5
	/// is applied.
	/// </summary>
	[Fact]
	public void BrakesAboveTopSpeed () {
		Race(0);
		TruckControl truck = Get<TruckControl>("1");
		Do("axis Vertical 1");
		Do("velocity 1 0 0 20");
		Run(0.02f);
		Assert.Equal(0f, truck.RearLeftWheel.motorTorque);
		Assert.Equal(5f, truck.RearLeftWheel.brakeTorque);
	}

	/// <summary>
	/// While the boost lasts, top speed is 100 and torque 20, with one booster used leaving "2";
	/// after ten seconds the values go back to 71 and 10.
	/// </summary>
	[Fact]
	public void BoosterRaisesSpeedForTenSeconds () {
		Race(0);
		TruckControl truck = Get<TruckControl>("1");
		Timer timer = Get<Timer>("PlayAreaMenu");
		Assert.True(timer.booster.interactable);
		Do("click PlayAreaMenu boosterTrigger");
		Run(0.02f);
		Assert.Equal(100f, truck.topSpeed);
		Assert.Equal(20f, truck.maxTroque);
		Assert.Equal("2", timer.bosterText.text);
		Run(10);
		Assert.Equal(71f, truck.topSpeed);
		Assert.Equal(10f, truck.maxTroque);
		Assert.False(truck.boosEnable);
	}

	/// <summary>
	/// Three clicks empty the boosters, so a fourth click after the earlier boosts end must neither
	/// start one nor push the count below zero.
	/// </summary>
	[Fact]
	public void BoosterWithNoneLeftDoesNothing () {
		Race(0);
		Timer timer = Get<Timer>("PlayAreaMenu");
		for (int i = 0; i < 3; i++) Do("click PlayAreaMenu boosterTrigger");
		Assert.False(timer.booster.interactable);
		Run(10.1f);
		Do("click PlayAreaMenu boosterTrigger");
		Run(0.1f);
		Assert.Equal(0, timer.boosterCount);
		Assert.False(Get<TruckControl>("1").boosEnable);
	}

	/// <summary>
	/// Truck "7" picks up the loose flag, which moves onto the truck, then scores 200 only at
	/// gate2.
	/// </summary>
	[Fact]
	public void FlagScoresOnlyAtTheTrucksOwnGate () {
		Race(1);
		Timer timer = Get<Timer>("PlayAreaMenu");
		Do("trigger 7 LooseFlag");
		Assert.True(Obj("7/Flag").activeSelf);
		Assert.False(Obj("LooseFlag").activeSelf);
		Do("trigger 7 gate1");
		Assert.Equal(0, timer.FLAG_COUNT);
		Do("trigger 7 gate2");
		Assert.Equal(1, timer.FLAG_COUNT);
		Assert.False(Obj("7/Flag").activeSelf);
		Assert.Same(timer.point200, timer.plusPoint.texture);
		Assert.True(timer.hitPlay.isPlaying);
	}

	/// <summary>
	/// A rival delivering before 15 seconds neither ends the race nor loses its flag; rivals with
	/// no flag score nothing at any gate.
	/// </summary>
	[Fact]
	public void RivalScoringEndsTheRaceOnlyAfterFifteenSeconds () {
		Race(0);
		Do("trigger 7 LooseFlag");
		Do("trigger 7 gate2");
		Assert.False(Get<Canvas>("GameoverMenu").enabled);
		Assert.True(Obj("7/Flag").activeSelf);
		Run(15);
		foreach (string rival in new string[] { "9 gate3", "12 gate4", "14 gate5", "20 gate6" }) Do("trigger " + rival);
		Assert.False(Get<Canvas>("GameoverMenu").enabled);
		Assert.False(Physics.GetIgnoreCollision(Obj("9").collider, Obj("1").collider));
		Do("trigger 7 gate2");
		Assert.True(Get<Canvas>("GameoverMenu").enabled);
		Assert.Equal(0f, Time.timeScale);
		// PlayAgainClick reloads the race scene and hides the game over menu.
		Assert.Contains("green ground raxcing, loaded", Do("click PlayAreaMenu PlayAgainClick"));
		Assert.False(Get<Canvas>("GameoverMenu").enabled);
		// With the player in "7", truck "1" is a rival without a flag, so its gate ends nothing.
		Race(1);
		Run(15);
		Do("trigger 1 gate1");
		Assert.False(Get<Canvas>("GameoverMenu").enabled);
	}
}

public class WeaponTests : Play {

	/// <summary>
	/// A press fires four bullets with four flashes, and another four each tenth of a second;
	/// release stops firing and the flashes clear.
	/// </summary>
	[Fact]
	public void BulletVolleysEveryTenthOfASecondUntilReleased () {
		Race(0);
		Do("click PlayAreaMenu shootPressDown");
		Assert.Equal(4, Count("UBullet"));
		Assert.Equal(4, Count("Flash"));
		Assert.True(Sound().gunSound.isPlaying);
		Run(0.1f);
		Assert.Equal(8, Count("UBullet"));
		Do("click PlayAreaMenu shootPressUp");
		Assert.False(Sound().gunSound.isPlaying);
		Run(0.5f);
		Assert.Equal(8, Count("UBullet"));
		Assert.Equal(0, Count("Flash"));
	}

	/// <summary>
	/// The test waits past three seconds before expecting the rocket button to be usable.
	/// </summary>
	[Fact]
	public void RocketsFireAndLockTheButtonForThreeSeconds () {
		Race(1);
		Run(3.1f);
		Button rocketButton = Get<Button>("RocketBT");
		Assert.True(rocketButton.interactable);
		int before = Count("Urocket");
		Do("click PlayAreaMenu shootPressDown1");
		Assert.Equal(before + 2, Count("Urocket"));
		Assert.True(Sound().rocketSound.isPlaying);
		Assert.False(rocketButton.interactable);
		Run(2.9f);
		Assert.False(rocketButton.interactable);
		Run(0.2f);
		Assert.True(rocketButton.interactable);
	}

	/// <summary>
	/// Truck choice 0 carries no rockets, and the sound2 setting keeps gun shots quiet.
	/// </summary>
	[Fact]
	public void TrucksWithoutTheWeaponFireNothingAndMutedShotsAreSilent () {
		PlayerPrefs.SetInt("sound2", 1);
		Race(0);
		Do("click PlayAreaMenu shootPressDown1");
		Assert.Equal(0, Count("Urocket"));
		Assert.False(Sound().rocketSound.isPlaying);
		Do("click PlayAreaMenu shootPressDown");
		Assert.False(Sound().gunSound.isPlaying);
	}
}

public class HitTests : Play {

	/// <summary>
	/// A player rocket on a rival scores 30, lifts it above 2 and turns it, and after about 1.6
	/// seconds its yaw is back to zero; the same rocket on the player's own truck counts nothing.
	/// </summary>
	[Fact]
	public void PlayerRocketLaunchesARivalAndCountsAHit () {
		Race(1);
		Timer timer = Get<Timer>("PlayAreaMenu");
		Do("trigger 9 UROCKET(Clone)");
		Assert.Equal(1, timer.HITCOUNT);
		Assert.Same(timer.point30, timer.plusPoint.texture);
		Assert.True(timer.hitPlay.isPlaying);
		Run(0.5f);
		Assert.True(Obj("9").transform.position.y > 2f);
		Assert.NotEqual(0f, Obj("9").transform.eulerAngles.y);
		Run(1.1f);
		Assert.Equal(0f, Obj("9").transform.eulerAngles.y, 3);
		Do("trigger 7 UROCKET(Clone)");
		Assert.Equal(1, timer.HITCOUNT);
	}

	[Fact]
	public void EnemyRocketLaunchesThePlayerWithoutAHit () {
		Race(0);
		Do("move 1 -45 0 20");
		Run(3.1f);
		Do("trigger 1 MYROCKET(Clone)");
		Run(0.5f);
		Assert.True(Obj("1").transform.position.y > 2f);
		Assert.Equal(0, Get<Timer>("PlayAreaMenu").HITCOUNT);
	}

	/// <summary>
	/// Nineteen bullets on "7" and one on the player's truck are not enough; the twentieth on "7"
	/// counts one hit and one blast.
	/// </summary>
	[Fact]
	public void TwentyPlayerBulletsLaunchARival () {
		Race(0);
		Do("click PlayAreaMenu shootPressDown");
		Do("click PlayAreaMenu shootPressUp");
		Timer timer = Get<Timer>("PlayAreaMenu");
		for (int i = 0; i < 19; i++) Do("trigger 7 UGoli(Clone)");
		Do("trigger 1 UGoli(Clone)");
		Assert.Equal(0, timer.HITCOUNT);
		Do("trigger 7 UGoli(Clone)");
		Assert.Equal(1, timer.HITCOUNT);
		Assert.Equal(1, Count("Blast"));
		Run(0.1f);
		Assert.True(Obj("7").transform.position.y > 0f);
	}

	/// <summary>
	/// Destroyed Unity objects compare as false, which these asserts use. A rocket blows up on a
	/// truck or on the ground but passes through the loose flag; fired rockets are gone between 9.9
	/// and 10.1 seconds.
	/// </summary>
	[Fact]
	public void RocketsBlastOnTrucksAndGroundAndVanishAfterTenSeconds () {
		Race(1);
		GameObject[] rockets = GameObject.FindGameObjectsWithTag("Urocket");
		rockets[0].SendMessage("OnTriggerEnter", Obj("9").collider);
		rockets[1].SendMessage("OnTriggerEnter", Obj("LooseFlag").collider);
		Run(0.02f);
		Assert.False(rockets[0]);
		Assert.True(rockets[1]);
		Assert.Equal(1, Count("Blast"));
		rockets[1].SendMessage("OnTriggerEnter", Obj("Ground").collider);
		Run(0.02f);
		Assert.False(rockets[1]);
		Assert.Equal(2, Count("Blast"));
		Do("click PlayAreaMenu shootPressDown1");
		Run(9.9f);
		Assert.Equal(2, Count("Urocket"));
		Run(0.2f);
		Assert.Equal(0, Count("Urocket"));
	}
}
