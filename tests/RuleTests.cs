/*
 * Tests that build a scene through Player, drive it with commands, then check DataCenter fields,
 * PlayerPrefs, the GUI controls drawn, the renderers shown and the printed lines. Every test
 * starts from cleared prefs. Sides samples how far the walker turns while it is held at a fixed
 * angle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: the clock, the fall and the cap, the best, the pickup band, the
/// outfit table, tilt input and the sway direction.
/// </summary>
public class RuleTests : Player {
	/// <summary>
	/// Scene colliders: the pickup test expects one before the pickup appears and two after.
	/// </summary>
	static Collider[] Colliders {
		get { return GameObject.FindObjectsOfType<Collider>(); }
	}

	[Fact]
	public void AnyStartAssignmentZeroesClockLevelAndInput() {
		Launch();
		// Both true and false are assigned, so zeroing must not depend on the value.
		foreach( bool start in new[] { true, false } ) {
			DataCenter.mTime = 5;
			DataCenter.mTimeLevel = 2;
			DataCenter.mPlayerDirection = 1;
			DataCenter.mPlayerTime = 1;
			DataCenter.Start = start;
			Assert.Equal( (0f, 0f, 0, 0f), (DataCenter.mTime, DataCenter.mTimeLevel, DataCenter.mPlayerDirection, DataCenter.mPlayerTime) );
		}
	}

	[Fact]
	public void SteeredWalkRisesALevelEachIntervalAndEndsAt79() {
		StartWalk();
		// After 78 steered seconds the level must be 15; Steer stops early once Start turns false.
		Steer( 78 );
		Assert.Equal( 15, DataCenter.mTimeLevel );
		Steer( 2 );
		Assert.False( DataCenter.Start );
		Assert.Equal( 79, PlayerPrefs.GetInt( "Distant" ) );
	}

	[Theory]
	[InlineData( "0.5", "1" )]
	[InlineData( "-0.5", "-1" )]
	public void FallPast60TakesTheSideOfTheLean( string tilt, string state ) {
		StartWalk();
		Fall( tilt );
		Assert.False( DataCenter.Start );
		// A positive tilt must print animator state 1, a negative tilt state -1.
		Assert.Contains( $"animator walker: state = {state}\n", Printed );
	}

	[Fact]
	public void BestKeptWhenNotBeaten() {
		PlayerPrefs.SetInt( "Distant", 50 );
		StartWalk();
		Fall();
		Assert.Equal( 50, PlayerPrefs.GetInt( "Distant" ) );
		// Digits ends with the drawn best, so 50 must still be shown.
		Assert.EndsWith( "50", Digits );
	}

	[Fact]
	public void PickupWaitsForTheTenSecondBandAboveModlevel() {
		PlayerPrefs.SetInt( "modlevel", 2 );
		StartWalk();
		// With modlevel 2 there is no pickup at 19.5 seconds, but there is one second later.
		Steer( 19.5f );
		Assert.Single( Colliders );
		Steer( 1 );
		Assert.Equal( 2, Colliders.Length );
	}

	[Theory]
	[InlineData( 0, "hat1 class1", "0.2,0.2,0.6", "0.5,0.3,0.1" )]
	[InlineData( 1, "hat2 class1", "0.2,0.2,0.6", "0.5,0.3,0.1" )]
	[InlineData( 2, "hat2 class2", "0.2,0.2,0.6", "0.5,0.3,0.1" )]
	[InlineData( 3, "hat2 class2", "0.8,0.1,0.1", "0.5,0.3,0.1" )]
	[InlineData( 4, "hat3 class2", "0.8,0.1,0.1", "0.5,0.3,0.1" )]
	[InlineData( 5, "hat3 class3", "0.8,0.1,0.1", "0.5,0.3,0.1" )]
	[InlineData( 6, "hat3 class3", "0.8,0.1,0.1", "1,0.8,0" )]
	[InlineData( 7, "hat3 class3", "0.8,0.1,0.1", "1,0.8,0" )]
	[InlineData( 8, "hat1 class1", "0.2,0.2,0.6", "0.5,0.3,0.1" )]
	public void OutfitFollowsModlevel( int level, string parts, string trousers, string jiupin ) {
		PlayerPrefs.SetInt( "modlevel", level );
		Launch();
		// Level 8 must give the same parts and colours as level 0.
		Assert.Equal( parts, string.Join( " ", Shown().Where( n => n.StartsWith( "hat" ) || n.StartsWith( "class" ) ) ) );
		Assert.Contains( "trousers z 0.00 rotation 0.0 colour " + trousers + "\n", Printed );
		Assert.Contains( "jiupin z 0.00 rotation 0.0 colour " + jiupin + "\n", Printed );
	}

	[Fact]
	public void TiltSideHoldTimeAndCounterRotationSign() {
		StartWalk();
		PlayerInput input = GameApp.walk.mInput;
		Play( "tilt 0.3", "wait 0.5" );
		Assert.Equal( 1, DataCenter.mPlayerDirection );
		// The hold time runs a little under the 0.5 s waited.
		Assert.InRange( DataCenter.mPlayerTime, 0.45, 0.48 );
		Assert.True( input.PlayerRotate() > 0 );
		Play( "tilt -0.3", "wait 0.1" );
		Assert.Equal( -1, DataCenter.mPlayerDirection );
		// Switching sides restarts the count, so a 0.1 s wait gives about 0.06.
		Assert.InRange( DataCenter.mPlayerTime, 0.06, 0.07 );
		Assert.True( input.PlayerRotate() < 0 );
		// A 0.1 tilt must clear direction, time and rotation.
		Play( "tilt 0.1", "wait 0.1" );
		Assert.Equal( (0, 0f, 0f), (DataCenter.mPlayerDirection, DataCenter.mPlayerTime, input.PlayerRotate()) );
	}

	/// <summary>
	/// Holds the walker at an angle each frame and gives the sides he then turns to, after the
	/// first second's pick.
	/// </summary>
	int[] Sides( float hold, int frames ) {
		var sides = new SortedSet<int>();
		for( int i = 0; i < frames; i++ ) {
			GameApp.walk.transform.eulerAngles = new Vector3( 0, 0, hold );
			Play( "wait 0.034" );
			// Wraps the difference into -180..180; for example hold 355 and Angle 3 give (3 - 355
			// + 540) % 360 - 180 = 8.
			float turned = ( Angle - hold + 540 ) % 360 - 180;
			// Skips the first 34 frames, about 1.16 s at 0.034 s each, before recording a side.
			if( i > 33 && turned != 0 ) {
				sides.Add( Math.Sign( turned ) );
			}
		}
		return sides.ToArray();
	}

	[Fact]
	public void SwayPicksEitherSideNearUprightAndTheLeanPastRange() {
		StartWalk();
		// Near upright both sides appear over 600 frames; at 30 or 330 only the lean's side does.
		Assert.Equal( new[] { -1, 1 }, Sides( 5, 600 ) );
		Assert.Equal( new[] { 1 }, Sides( 30, 70 ) );
		Assert.Equal( new[] { -1 }, Sides( 330, 70 ) );
	}

	[Fact]
	public void DrankSwingsEitherSideNearUprightAndTheLeanPastRange() {
		// Twelve runs give enough swings to catch both cases near upright.
		for( int run = 0; run < 12; run++ ) {
			Launch( "drank" );
			Tap( "Start" );
			Play( "wait 20" );
		}
		var swings = Regex.Matches( Printed, "log (.+),(.+)\n" ).Select( m => (to: float.Parse( m.Groups[1].Value ), by: float.Parse( m.Groups[2].Value )) ).ToList();
		var near = swings.Where( s => s.to < 15 || s.to > 345 ).ToList();
		// Near upright, swings must go away from the lean at least once and toward it at least
		// once.
		Assert.Contains( near, s => s.to < 180 != s.by > 0 );
		Assert.Contains( near, s => s.to < 180 == s.by > 0 );
		// Past 15 degrees every swing's sign must follow the side of the lean.
		Assert.All( swings.Except( near ), s => Assert.Equal( s.to < 180, s.by > 0 ) );
	}
}
