// Stand-in for the phone under the Unity engine: screen, tilt, keys, time, PlayerPrefs (a text
// file beside the program), physics gravity, the log and the Android activity, which prints the
// calls it gets. Not the engine or the phone; only what src/ and play/ call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

public static class Screen {
	public static int width;
	public static int height;
	public static int sleepTimeout;
}

public static class SleepTimeout {
	public const int NeverSleep = -1;
}

public static class Input {
	/// <summary>
	/// In g; a phone held upright reads (0, -1, 0).
	/// </summary>
	public static Vector3 acceleration = new Vector3( 0, -1, 0 );
	public static KeyCode? mKeyDown;

	public static bool GetKeyDown( KeyCode key ) {
		return mKeyDown == key;
	}
}

public static class Time {
	public static float deltaTime;
	public static float timeScale = 1;
}

public static class Physics {
	public static Vector3 gravity;
}

public static class Application {
	public static RuntimePlatform platform;

	public static void Quit() {
		Console.WriteLine( "quit" );
		Engine.mQuit = true;
	}
}

public static class Debug {
	public static void Log( object message ) {
		Console.WriteLine( "log " + message );
	}
}

/// <summary>
/// Whole numbers kept by key in PlayerPrefs.txt beside the program, read once and written on each
/// change.
/// </summary>
public static class PlayerPrefs {
	static string sFile = Path.Combine( AppContext.BaseDirectory, "PlayerPrefs.txt" );
	static Dictionary<string, int> sValues;

	static Dictionary<string, int> Values() {
		return sValues ??= File.Exists( sFile )
			? File.ReadAllLines( sFile ).Select( l => l.Split( '=' ) ).ToDictionary( p => p[0], p => int.Parse( p[1] ) )
			: new Dictionary<string, int>();
	}

	public static int GetInt( string key ) {
		return Values().GetValueOrDefault( key );
	}

	public static void SetInt( string key, int value ) {
		Values()[key] = value;
		File.WriteAllLines( sFile, sValues.Select( p => p.Key + "=" + p.Value ) );
	}

	public static void DeleteAll() {
		sValues = null;
		File.Delete( sFile );
	}
}

public class AndroidJavaObject : IDisposable {
	protected string mName;

	public AndroidJavaObject( string name ) {
		mName = name;
	}

	public void Call( string method, params object[] args ) {
		Console.WriteLine( $"{mName}.{method}({string.Join( ", ", args )})" );
	}

	// No Java reference is held here, so there is nothing to release.
	public void Dispose() {
	}
}

public class AndroidJavaClass : AndroidJavaObject {
	public AndroidJavaClass( string name ) : base( name ) {
	}

	public T GetStatic<T>( string field ) where T : AndroidJavaObject {
		return (T)new AndroidJavaObject( mName + "." + field );
	}
}
}
