using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Starts each test from cleared PlayerPrefs and a fresh scene built by play/, plays it with the
/// start's commands, and keeps what the game printed.
/// </summary>
public abstract class Player {
	protected const string Tutorial = "How to play: tilt the phone to keep him upright";
	StringWriter mOut = new StringWriter();

	protected Player() {
		PlayerPrefs.DeleteAll();
		DataCenter.mPause = false;
		DataCenter.Start = false;
		Console.SetOut( mOut );
	}

	protected string Printed {
		get { return mOut.ToString(); }
	}

	protected static float Angle {
		get { return GameApp.walk.transform.eulerAngles.z; }
	}

	protected void Launch( string scene = "main" ) {
		Scenes.Build( scene );
		Play( "wait 0.1" );
	}

	protected void Play( params string[] lines ) {
		foreach( string line in lines ) {
			Program.Command( line );
		}
	}

	/// <summary>
	/// Taps the middle of the button drawn with this text.
	/// </summary>
	protected void Tap( string text ) {
		Rect r = GUI.mControls.Single( c => c.mKind == "button" && c.mText == text ).mRect;
		Play( $"tap {r.x + r.width / 2} {r.y + r.height / 2}" );
	}

	protected static bool Drawn( string text ) {
		return GUI.mControls.Any( c => c.mText == text );
	}

	/// <summary>
	/// The digit textures of the labels drawn in the last frame.
	/// </summary>
	protected static string Digits {
		get { return string.Concat( GUI.mControls.Select( c => c.mTexture ) ); }
	}

	protected static string[] Shown() {
		return GameObject.FindObjectsOfType<Renderer>().Select( r => r.gameObject.name ).ToArray();
	}

	protected void StartWalk() {
		Launch();
		Tap( "Start" );
		Play( "wait 1.1" );
	}

	/// <summary>
	/// Tilts against the lean every tenth of a second.
	/// </summary>
	protected void Steer( float seconds ) {
		for( int i = 0; i < seconds * 10 && DataCenter.Start; i++ ) {
			Play( "tilt " + ( Angle < 180 ? "-0.3" : "0.3" ), "wait 0.1" );
		}
	}

	/// <summary>
	/// Tilts hard one way until he falls and the result panel opens.
	/// </summary>
	protected void Fall( string tilt = "0.5" ) {
		Play( "tilt " + tilt, "wait 4", "tilt 0" );
	}
}
