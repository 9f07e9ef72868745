// Stand-in for the Unity engine's plain values and maths: vectors, rotations about z, rects,
// colours and random numbers. Not the engine; only what src/ and play/ call.
using System;

namespace UnityEngine {

public struct Vector3 {
	public float x;
	public float y;
	public float z;
	public static readonly Vector3 forward = new Vector3( 0, 0, 1 );

	public Vector3( float x, float y, float z ) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator *( Vector3 v, float f ) {
		return new Vector3( v.x * f, v.y * f, v.z * f );
	}

	public static Vector3 operator -( Vector3 v ) {
		return v * -1;
	}

	public static Vector3 operator +( Vector3 a, Vector3 b ) {
		return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z );
	}
}

/// <summary>
/// A rotation about z, kept as the quaternion (0, 0, sin(a/2), cos(a/2)).
/// </summary>
public struct Quaternion {
	float z;
	float w;

	public static Quaternion Euler( float x, float y, float z ) {
		double half = z * Math.PI / 360;
		return new Quaternion { z = (float)Math.Sin( half ), w = (float)Math.Cos( half ) };
	}

	/// <summary>
	/// Normalized lerp the short way round, t clamped to 0..1.
	/// </summary>
	public static Quaternion Lerp( Quaternion a, Quaternion b, float t ) {
		t = Math.Clamp( t, 0, 1 );
		float side = a.z * b.z + a.w * b.w < 0 ? -1 : 1;
		float z = a.z + ( side * b.z - a.z ) * t;
		float w = a.w + ( side * b.w - a.w ) * t;
		float length = MathF.Sqrt( z * z + w * w );
		return new Quaternion { z = z / length, w = w / length };
	}

	public Vector3 eulerAngles {
		get { return new Vector3( 0, 0, (float)( ( Math.Atan2( z, w ) * 360 / Math.PI + 360 ) % 360 ) ); }
	}
}

public struct Rect {
	public float x;
	public float y;
	public float width;
	public float height;

	public Rect( float x, float y, float width, float height ) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}

	public override string ToString() {
		return $"{x:0},{y:0} {width:0}x{height:0}";
	}
}

public struct Color {
	public float r;
	public float g;
	public float b;
	public float a;

	public Color( float r, float g, float b ) {
		this.r = r;
		this.g = g;
		this.b = b;
		a = 1;
	}

	public override string ToString() {
		return $"colour {r:0.##},{g:0.##},{b:0.##}";
	}
}

public static class Mathf {
	public static float Pow( float f, float p ) {
		return MathF.Pow( f, p );
	}

	public static float Abs( float f ) {
		return Math.Abs( f );
	}
}

public static class Random {
	static System.Random sRandom = new System.Random();

	/// <summary>
	/// A whole number from min up to max, max left out.
	/// </summary>
	public static int Range( int min, int max ) {
		return sRandom.Next( min, max );
	}
}

public enum TextAnchor { UpperLeft, MiddleCenter }

public enum KeyCode { Escape }

public enum RuntimePlatform { Android }
}
