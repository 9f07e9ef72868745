using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the scene named on the command line (the main scene when none) and runs its
/// frames from the player's commands on standard input, printing the screen after each.
/// </summary>
public static class Program {
	const float Step = 1 / 30f;

	public static int Main( string[] args ) {
		if( !Scenes.Build( args.Length > 0 ? args[0] : "main" ) ) {
			Console.WriteLine( "scenes: main, drank, walk2, gravity" );
			return 1;
		}
		for( string line; !Engine.mQuit && ( line = Console.ReadLine() ) != null; ) {
			Command( line );
		}
		return 0;
	}

	/// <summary>
	/// tap X Y (a touch at a pixel, one frame), tilt X (acceleration x in g), key NAME (one frame)
	/// or wait S (S seconds of frames).
	/// </summary>
	public static void Command( string line ) {
		string[] w = line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
		string verb = w.Length > 0 ? w[0] : "";
		if( verb == "tap" && w.Length == 3 && float.TryParse( w[1], out float x ) && float.TryParse( w[2], out float y ) ) {
			GUI.mTap = new Vector3( x, y, 0 );
			Engine.Frame( Step );
		}
		else if( verb == "tilt" && w.Length == 2 && float.TryParse( w[1], out float tilt ) ) {
			Input.acceleration = new Vector3( tilt, -1, 0 );
			return;
		}
		else if( verb == "key" && w.Length == 2 && Enum.GetNames<KeyCode>().Contains( w[1] ) ) {
			Input.mKeyDown = Enum.Parse<KeyCode>( w[1] );
			Engine.Frame( Step );
		}
		else if( verb == "wait" && w.Length == 2 && float.TryParse( w[1], out float seconds ) ) {
			for( int i = 0; i < Math.Round( seconds / Step ) && !Engine.mQuit; i++ ) {
				Engine.Frame( Step );
			}
		}
		else {
			if( verb != "" ) {
				Console.WriteLine( "unknown command: " + line );
			}
			return;
		}
		Show();
	}

	/// <summary>
	/// The GUI controls of the last frame, active GUITexts, active objects with a Renderer and, in
	/// the gravity scene, Physics.gravity.
	/// </summary>
	static void Show() {
		Console.WriteLine( "-- screen" );
		foreach( Control c in GUI.mControls ) {
			Console.WriteLine( c );
		}
		foreach( GUIText t in GameObject.FindObjectsOfType<GUIText>().Where( t => !string.IsNullOrEmpty( t.text ) ) ) {
			Console.WriteLine( $"text \"{t.text}\"" );
		}
		foreach( Renderer r in GameObject.FindObjectsOfType<Renderer>() ) {
			Texture2D texture = r.material.mainTexture;
			Console.WriteLine( $"{r.gameObject.name} z {r.transform.position.z:0.00} rotation {r.transform.eulerAngles.z:0.0} "
			                   + ( texture != null ? "texture " + texture.name : r.material.color.ToString() ) );
		}
		if( GameObject.FindObjectsOfType<GravityUsed>().Length > 0 ) {
			Console.WriteLine( $"gravity {Physics.gravity.x:0.00},{Physics.gravity.y:0.00},{Physics.gravity.z:0.00}" );
		}
	}
}
