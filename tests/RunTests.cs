/*
 * Plays levels through the GameTest helpers and checks the run's outcomes: obstacle sets, the
 * start countdown, coins, power-ups, lives, level clearing and unlocking, and spin rates. Each
 * test starts a level with Play, drives it with Do steps such as "hit", "enter" and "wait"
 * seconds, then reads object visibility, printed lines, PlayerPrefs and Speed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
	[Fact]
	public void RunStartsWithOneObstacleSetAndTheTrackAfterTheStartPanel ()
	{
		PlayerPrefs.SetInt ("Player", 2);
		Play ("level_1");
		// Shown is the predicate here, so exactly one of the three obstacle sets may be visible.
		Assert.Single (new[] { "set_1", "set_2", "set_3" }, Shown);
		Assert.True (Obj ("music").GetComponent<AudioSource> ().enabled);
		// At 4.5 s the start panel is still up and the track sits at z 0; by 4.8 s the panel is
		// gone and the track has moved forward.
		Do ("wait 4.5");
		Assert.True (Shown ("startPanel"));
		Assert.Equal (0, Obj ("track").transform.localPosition.z);
		Do ("wait 0.3");
		Assert.False (Shown ("startPanel"));
		Assert.True (Obj ("track").transform.localPosition.z > 0);
		Do ("hit hurdle", "wait 1.6");
		Assert.True (Printed ("animation idle on male"));
	}

	[Fact]
	public void CoinsAddToTheSavedTotalAndTheMagnetLastsWhileItsBarDrains ()
	{
		PlayerPrefs.SetInt ("TotalCoins", 5);
		Play ("level_1");
		Do ("enter coin", "enter coin");
		// The saved 5 plus two coins gives 7, shown in both coin texts.
		Assert.Equal (7, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal ("7", Obj ("coinText1").GetComponent<Text> ().text);
		Assert.Equal ("7", Obj ("coinText2").GetComponent<Text> ().text);
		Assert.True (Shown ("coinEffect") && Printed ("sound coinSound"));
		Do ("enter Magnet");
		Assert.True (Shown ("magEffectObj"));
		Do ("wait 1.2");
		Assert.False (Shown ("magEffectObj") || Shown ("coinEffect"));
	}

	[Fact]
	public void BoostRaisesTheSpeedUntilItsBarDrains ()
	{
		Play ("level_1");
		Do ("hit Boost");
		// Boost lifts Speed to 55, and 1.2 s later it is back at 45.
		Assert.Equal (55, Speed);
		Assert.True (Shown ("boostEffect"));
		Do ("wait 1.2");
		Assert.Equal (45, Speed);
		Assert.False (Shown ("boostEffect"));
	}

	[Fact]
	public void BoostEndsAtFiftyFromStageFifteen ()
	{
		// Level 15 is played with its clear key given; here boost ends at 50 instead of 45.
		Play ("level_15", "LevelOClear");
		Do ("hit Boost", "wait 1.2");
		Assert.Equal (50, Speed);
	}

	[Fact]
	public void BallShieldBucketAndTunnelLastTheirTimes ()
	{
		Play ("level_1");
		Do ("hit Ball");
		Assert.True (Shown ("ballEffect") && Shown ("BallEffectObj"));
		Do ("hit shield", "hit Bucket", "hit TunnelStart");
		Assert.True (Shown ("shieldEffect") && Shown ("splashEffect") && Shown ("drops") && !Shown ("Bucket"));
		Assert.True (playerControl.isTunnelStart);
		// After 1.2 s the ball and splash effects end, while the drops and shield last until the
		// tunnel ends.
		Do ("wait 1.2");
		Assert.False (Shown ("ballEffect") || Shown ("splashEffect"));
		Assert.True (Shown ("drops") && Shown ("shieldEffect"));
		Do ("hit TunnelEnd", "wait 4");
		Assert.False (Shown ("shieldEffect") || Shown ("drops") || playerControl.isTunnelStart);
		// Picking up a second shield after 3 s keeps it showing 3 s later.
		Do ("hit shield", "wait 3", "hit shield", "wait 3");
		Assert.True (Shown ("shieldEffect"));
	}

	[Fact]
	public void SlowDownRestoresTheSpeedOnlyInBeach ()
	{
		Play ("level_1");
		Do ("hit SlowDown", "wait 3.2");
		Assert.Equal (5, Speed);
		Host.Start ();
		// In Beach, SlowDown drops Speed to 5, then 3.2 s later it is back at 15; in level_1 it
		// stayed at 5.
		Play ("level_2", "LevelaClear");
		Do ("hit SlowDown");
		Assert.Equal (5, Speed);
		Do ("wait 3.2");
		Assert.Equal (15, Speed);
	}

	[Fact]
	public void EachHurdleHitCostsALifeAndTheThirdEndsTheRun ()
	{
		Play ("level_1");
		Do ("hit hurdle", "hit hurdle");
		// Two hits hide the right and right2 life icons and leave center, pausing the track.
		Assert.True (!Shown ("right") && !Shown ("right2") && Shown ("center") && Printed ("track paused"));
		// The track resumes between 1.4 s and 1.6 s after the hits.
		Do ("wait 1.4");
		Assert.False (Printed ("track resumes"));
		Do ("wait 0.2");
		Assert.True (Printed ("track resumes") && !Shown ("hurdle"));
		Do ("hit hurdle", "wait 2", "hit hurdle");
		Assert.True (!Shown ("left") && !Shown ("left2"));
		Assert.False (Shown ("gameOverPanel"));
		// The game over panel appears only after a further delay of about 2.1 s, not at the last
		// hit.
		Do ("wait 2.1");
		Assert.True (Shown ("gameOverPanel"));
	}

	[Fact]
	public void ShieldedHitCostsNoLife ()
	{
		Play ("level_1");
		Do ("hit shield", "hit hurdle");
		Assert.True (Shown ("right") && !Shown ("shieldEffect"));
		Assert.False (Printed ("track paused"));
	}

	[Fact]
	public void ReachingWaterClearsTheLevelAndUnlocksTheNextStage ()
	{
		Play ("level_1");
		// The clear panel appears between 0.8 s and 0.9 s after entering water.
		Do ("enter water", "wait 0.8");
		Assert.False (Shown ("levelClearPanel"));
		Do ("wait 0.1");
		Assert.True (Shown ("levelClearPanel"));
		Host.Start ();
		// Clearing level_1 shows the Level2 button and hides its lock.
		Assert.True (Shown ("Level2") && !Shown ("level2_Lock"));
		Play ("level_2");
		Assert.Equal ("Beach", Engine.sceneName);
		Do ("enter water", "wait 1");
		Assert.True (Shown ("levelClearPanel"));
		Assert.Equal ("True", PlayerPrefs.GetString ("LevelbClear"));
	}

	[Fact]
	public void BeachRunEndsOnItsOwnGameOverPanel ()
	{
		Play ("level_2", "LevelaClear");
		Do ("hit hurdle", "wait 2", "hit hurdle", "wait 2", "hit hurdle", "wait 2.1");
		Assert.True (Shown ("gameOverPanel"));
	}

	[Fact]
	public void ShieldedHitInBeachShakesTheCameraThenItRests ()
	{
		Play ("level_2", "LevelaClear");
		Do ("hit shield", "hit hurdle", "wait 0.2");
		// 0.2 s after a shielded hit the camera is off its rest position; by 0.4 s it is back at
		// zero.
		Assert.NotEqual (new Vector3 (), Obj ("mainCam").transform.localPosition);
		Do ("wait 0.2");
		Assert.Equal (new Vector3 (), Obj ("mainCam").transform.localPosition);
	}

	[Fact]
	public void PickupsTurnAndTheMagnetMoreSlowly ()
	{
		Play ("level_1");
		float pickup = Obj ("pickup").transform.localEulerAngles.y, magnet = Obj ("MagnetBlueRed").transform.localEulerAngles.y;
		Do ("wait 1");
		// Precision 0 compares whole degrees: pickups turn 350 degrees in one second, the magnet
		// 200.
		Assert.Equal (350, Obj ("pickup").transform.localEulerAngles.y - pickup, 0);
		Assert.Equal (200, Obj ("MagnetBlueRed").transform.localEulerAngles.y - magnet, 0);
	}
}
