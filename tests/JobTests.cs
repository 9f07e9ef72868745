/*
 * Drives the built scenes with play commands such as "wait 0.5" and "tilt 0.5", then checks
 * PlayerPrefs, DataCenter, the walker's state and the text the stubs print. Frames are 1/30 s, so
 * "wait 1" runs 30 of them. PlayerPrefs lives in a file that a new Launch leaves alone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One short play of each job, as a player runs it.
/// </summary>
public class JobTests : Player {
	[Fact]
	public void LaunchShowsTutorialAndBest() {
		PlayerPrefs.SetInt( "Distant", 37 );
		Launch();
		Assert.Equal( 2, DataCenter.scale );
		Assert.True( Drawn( Tutorial ) );
		Assert.True( Drawn( "37米" ) );
		// The best of 37 splits into 37 / 10 = 3 and 37 % 10 = 7, the texture names the two best
		// digit parts are listed with.
		Assert.Contains( "best tens z 0.00 rotation 0.0 texture 3", Printed );
		Assert.Contains( "best ones z 0.00 rotation 0.0 texture 7", Printed );
	}

	[Fact]
	public void TutorialTappedStaysHiddenNextLaunch() {
		Launch();
		Tap( Tutorial );
		Assert.Equal( 1, PlayerPrefs.GetInt( "showedjc" ) );
		Launch();
		Assert.False( Drawn( Tutorial ) );
	}

	[Fact]
	public void StartButtonStartsWalkAfterBrandTime() {
		Launch();
		Tap( "Start" );
		Play( "wait 0.5" );
		Assert.Contains( "sound music/click\nanimator brand: state = 2\nanimator walk: state = 2", Printed );
		Assert.False( DataCenter.Start );
		Assert.True( Drawn( "Pause" ) );
		Assert.False( Drawn( "Start" ) );
		Assert.Equal( 1, PlayerPrefs.GetInt( "showedjc" ) );
		// 0.5 s plus 0.6 s passes the brandtime of 1 s set in Scenes, and only then is the walk
		// on.
		Play( "wait 0.6" );
		Assert.True( DataCenter.Start );
		Assert.Contains( "music music/walk plays", Printed );
		Assert.Equal( "00", Digits );
	}

	[Fact]
	public void WalkRunsClockLevelHiccupsTimerAndScenery() {
		StartWalk();
		Play( "wait 6" );
		Assert.InRange( DataCenter.mTime, 6, 6.2 );
		Assert.Equal( 1, DataCenter.mTimeLevel );
		Assert.Equal( 2, Printed.Split( "sound music/drunk" ).Length - 1 );
		Assert.Equal( "06", Digits );
		Assert.InRange( GameApp.mGameApp.build.transform.position.z, -6.2, -6 );
	}

	[Fact]
	public void TiltTurnsWalkerItsWay() {
		StartWalk();
		// tilt only sets the acceleration and runs no frame; the 15 frames of the wait carry it.
		Play( "tilt 0.5", "wait 0.5" );
		Assert.Equal( 1, DataCenter.mPlayerDirection );
		Assert.InRange( Angle, 10, 60 );
	}

	[Fact]
	public void FallEndsWalkAndOpensResultWithAd() {
		StartWalk();
		Play( "wait 3" );
		Fall();
		Assert.False( DataCenter.Start );
		int best = PlayerPrefs.GetInt( "Distant" );
		Assert.InRange( best, 3, 4 );
		Assert.Matches( "music music/walk stops\nanimator walker: state = -?1\nsound music/down\n(.*\n)*ad AD_TYPE_FULLSCREEN", Printed );
		Assert.Equal( $"{best:00}{best:00}", Digits );
		Assert.False( Drawn( "Pause" ) );
	}

	[Fact]
	public void PickupMetChangesOutfitAndOneLeftGoesWithTheWalk() {
		StartWalk();
		Steer( 10.2f );
		Assert.Equal( 1, PlayerPrefs.GetInt( "modlevel" ) );
		Assert.Contains( "sound music/change", Printed );
		Assert.Contains( "hat2", Shown() );
		// The two are the walker and one pickup copy; the prefab itself, under its inactive
		// holder, is not counted.
		Assert.Equal( 2, GameObject.FindObjectsOfType<Collider>().Length );
		Fall();
		Assert.Single( GameObject.FindObjectsOfType<Collider>() );
	}

	[Fact]
	public void PauseHoldsClockSwaySceneryAndDelays() {
		StartWalk();
		Play( "wait 1" );
		Tap( "Pause" );
		float time = DataCenter.mTime, angle = Angle, z = GameApp.mGameApp.build.transform.position.z;
		Play( "wait 2" );
		// With a time scale of 0, each frame's deltaTime is 0, so the clock, sway, scenery and
		// Invoke due times all stand still.
		Assert.Equal( 0, Time.timeScale );
		Assert.Equal( (time, angle, z), (DataCenter.mTime, Angle, GameApp.mGameApp.build.transform.position.z) );
		Assert.Contains( "music music/walk pauses", Printed );
		Tap( "Continue" );
		Play( "wait 0.5" );
		Assert.True( DataCenter.mTime > time );
		Assert.True( Drawn( "Pause" ) );
		Play( "tilt 0.5", "wait 1.2" );
		Tap( "Pause" );
		Play( "wait 3" );
		Assert.False( Drawn( "Restart" ) );
		Tap( "Continue" );
		Play( "wait 1.5" );
		Assert.True( Drawn( "Restart" ) );
	}

	[Fact]
	public void RestartWalksAgainAtOnce() {
		StartWalk();
		Fall();
		Tap( "Restart" );
		Assert.True( DataCenter.Start );
		Play( "wait 0.2" );
		Assert.False( Drawn( "Restart" ) );
		Assert.True( Drawn( "Pause" ) );
	}

	[Fact]
	public void BackResetsAndShowsMenuWithNewBest() {
		StartWalk();
		Play( "wait 3" );
		Fall();
		int best = PlayerPrefs.GetInt( "Distant" );
		Tap( "Back" );
		Assert.Contains( "animator brand: state = 0\nanimator walk: state = 3", Printed );
		Assert.Equal( (0f, 0f), (Angle, GameApp.mGameApp.build.transform.position.z) );
		Assert.True( Drawn( "Back" ) );
		Play( "wait 0.6" );
		Assert.False( Drawn( "Back" ) );
		Assert.True( Drawn( best + "米" ) );
		Assert.Contains( $"best tens z 0.00 rotation 0.0 texture {best / 10}\nbest ones z 0.00 rotation 0.0 texture {best % 10}", Printed );
	}

	[Fact]
	public void ShareCallsActivityWithDistance() {
		StartWalk();
		Fall();
		Tap( "Share" );
		Assert.Contains( $"com.unity3d.player.UnityPlayer.currentActivity.OnWeChat({GameApp.WorkDoneUI.distant})", Printed );
	}

	[Fact]
	public void EscapeQuits() {
		Launch();
		Play( "key Escape" );
		Assert.True( Engine.mQuit );
	}

	[Fact]
	public void ButtonsAndLabelsSitInScreenFractionsWithScaledFont() {
		Launch();
		// 0.3, 0.5, 0.4, 0.1 of 720×1280 gives 216,640 288x128, and the font size of 14 set in
		// Scenes matches 28 at scale 2; the label's 12 likewise shows as 24.
		Assert.Contains( "button \"Start\" at 216,640 288x128 size 28", Printed );
		Assert.Contains( "label \"0米\" at 216,448 288x102 size 24", Printed );
		Tap( "Start" );
		Assert.Contains( "sound music/click", Printed );
	}

	[Fact]
	public void DrankSwaysWithLoggedSwingsAndStopsPast60() {
		Launch( "drank" );
		Tap( "Start" );
		Play( "wait 30" );
		Assert.Contains( "log ", Printed );
		float angle = GameObject.FindObjectsOfType<DrankWalk>()[0].transform.eulerAngles.z;
		// eulerAngles is kept in 0..360, so a lean past 60 either way reads from 60 up to 300,
		// with -60 reading 300.
		Assert.InRange( angle, 60, 300 );
		Play( "wait 1" );
		Assert.Equal( angle, GameObject.FindObjectsOfType<DrankWalk>()[0].transform.eulerAngles.z );
	}

	[Fact]
	public void Walk2ShowsHowLongItLasted() {
		Launch( "walk2" );
		Assert.True( Drawn( "0" ) );
		Tap( "Start" );
		Play( "wait 10" );
		Assert.Matches( "text \"持续了[0-9.]+s\"", Printed );
	}

	[Fact]
	public void GravityFollowsTiltMirrored() {
		Launch( "gravity" );
		Play( "tilt 0.5", "wait 0.1" );
		// Tilt 0.5 gives an acceleration of (0.5, -1, 0); the expected gravity is that reading
		// with x mirrored, times 10, and the raw reading is drawn as a label.
		Assert.Contains( "gravity -5.00,-10.00,0.00", Printed );
		Assert.True( Drawn( "0.50,-1.00,0.00" ) );
		Play( "key Escape" );
		Assert.True( Engine.mQuit );
	}
}
