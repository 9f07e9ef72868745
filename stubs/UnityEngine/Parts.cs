// Stand-in for the Unity engine's GUI, art, sound and animation: nothing is drawn or heard; the
// GUI controls of each frame are recorded, and sounds and animator changes are printed.
// Not the engine; only what src/ and play/ call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

/// <summary>
/// One GUI control drawn in the last frame.
/// </summary>
public class Control {
	public string mKind;
	public string mText;
	public string mTexture;
	public Rect mRect;
	public int mFontSize;

	public override string ToString() {
		return $"{mKind} \"{mText}\"" + ( mTexture != null ? $" [{mTexture}]" : "" ) + $" at {mRect} size {mFontSize}";
	}
}

/// <summary>
/// Records each control of the frame; a Button is pressed when the frame's tap lies in its rect.
/// </summary>
public static class GUI {
	public static int depth;
	public static List<Control> mControls = new List<Control>();
	public static Vector3? mTap;

	public static bool Button( Rect position, string text ) {
		return Button( position, new GUIContent( text ), null );
	}

	public static bool Button( Rect position, GUIContent content, GUIStyle style ) {
		Draw( "button", position, content.text, style );
		if( mTap is Vector3 tap && tap.x >= position.x && tap.x < position.x + position.width
		    && tap.y >= position.y && tap.y < position.y + position.height ) {
			mTap = null;
			return true;
		}
		return false;
	}

	public static void Label( Rect position, string text ) {
		Draw( "label", position, text, null );
	}

	public static void Label( Rect position, string text, GUIStyle style ) {
		Draw( "label", position, text, style );
	}

	static void Draw( string kind, Rect position, string text, GUIStyle style ) {
		mControls.Add( new Control { mKind = kind, mText = text, mTexture = style?.normal.background?.name, mRect = position, mFontSize = style?.fontSize ?? 0 } );
	}
}

public class GUIContent {
	public string text;

	public GUIContent( string text ) {
		this.text = text;
	}
}

public class GUIStyleState {
	public Texture2D background;
	public Color textColor;
}

public class GUIStyle {
	public GUIStyleState normal = new GUIStyleState();
	public GUIStyleState hover = new GUIStyleState();
	public GUIStyleState active = new GUIStyleState();
	public TextAnchor alignment;
	public Font font;
	public int fontSize;
	public bool stretchWidth;
	public bool stretchHeight;
	public bool wordWrap;
}

public class Font : Object {
}

public class Texture2D : Object {
}

public class AudioClip : Object {
}

public static class Resources {
	/// <summary>
	/// The file path.png (a Texture2D) or path.wav (an AudioClip) in the Resources folder beside
	/// the program, named by the path; null when there is none.
	/// </summary>
	public static Object Load( string path ) {
		string file = Path.Combine( AppContext.BaseDirectory, "Resources", path );
		if( File.Exists( file + ".png" ) ) {
			return new Texture2D { name = path };
		}
		if( File.Exists( file + ".wav" ) ) {
			return new AudioClip { name = path };
		}
		return null;
	}
}

public class GUIText : Component {
	public string text;
}

public class Material {
	public Color color;
	public Texture2D mainTexture;
}

public class Renderer : Component {
	public Material material = new Material();
}

public class Collider : Component {
}

public class Animator : Component {
	Dictionary<string, int> mValues = new Dictionary<string, int>();

	public void SetInteger( string name, int value ) {
		mValues[name] = value;
		Console.WriteLine( $"animator {gameObject.name}: {name} = {value}" );
	}
}

/// <summary>
/// Keeps its clip and loop and prints what starts, pauses or stops.
/// </summary>
public class AudioSource : Component {
	public AudioClip clip;
	public bool loop;

	public void Play() {
		Say( "plays" );
	}

	public void Stop() {
		Say( "stops" );
	}

	public void Pause() {
		Say( "pauses" );
	}

	public void PlayOneShot( AudioClip clip ) {
		Console.WriteLine( $"sound {clip?.name}" );
	}

	void Say( string what ) {
		Console.WriteLine( $"{gameObject.name} {clip?.name ?? "(no clip)"} {what}" );
	}
}
}
