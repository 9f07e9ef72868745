// Stand-in for the Unity engine's scene: objects, components, transforms and the frame loop that
// calls the scripts' messages. Not the engine; only what src/ and play/ call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

/// <summary>
/// Base of everything in a scene; a destroyed object compares equal to null.
/// </summary>
public class Object {
	public string name;
	internal bool mDestroyed;

	public static bool operator ==( Object a, Object b ) {
		return Alive( a ) ? (object)a == b : !Alive( b );
	}

	public static bool operator !=( Object a, Object b ) {
		return !( a == b );
	}

	public override bool Equals( object other ) {
		return other is Object o && this == o;
	}

	public override int GetHashCode() {
		return base.GetHashCode();
	}

	static bool Alive( Object o ) {
		return (object)o != null && !o.mDestroyed;
	}

	/// <summary>
	/// Copies a GameObject with its components and their field values into the scene.
	/// </summary>
	public static Object Instantiate( Object original, Vector3 position, Quaternion rotation ) {
		GameObject from = (GameObject)original;
		GameObject copy = new GameObject( from.name + "(Clone)" );
		copy.tag = from.tag;
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		foreach( Component c in from.mComponents ) {
			Component clone = (Component)c.MemberwiseClone();
			clone.mStarted = clone.mLive = false;
			Engine.Attach( copy, clone );
		}
		return copy;
	}

	/// <summary>
	/// Takes the object out of the scene at the end of the frame.
	/// </summary>
	public static void Destroy( Object obj ) {
		Engine.mDestroy.Add( (GameObject)obj );
	}

	/// <summary>
	/// The components of type T on objects active in the hierarchy, in the order they were created.
	/// </summary>
	public static T[] FindObjectsOfType<T>() where T : Component {
		return Engine.mComponents.OfType<T>().Where( c => c.gameObject.activeInHierarchy ).ToArray();
	}
}

public class GameObject : Object {
	public Transform transform = new Transform();
	public string tag;
	public bool activeSelf = true;
	internal List<Component> mComponents = new List<Component>();

	public GameObject( string name ) {
		this.name = name;
		transform.gameObject = this;
	}

	public bool activeInHierarchy {
		get { return activeSelf && !mDestroyed && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); }
	}

	public Renderer renderer {
		get { return GetComponent<Renderer>(); }
	}

	public void SetActive( bool value ) {
		bool wake = value && !activeSelf;
		activeSelf = value;
		Engine.Refresh( wake );
	}

	public T GetComponent<T>() where T : Component {
		return mComponents.OfType<T>().FirstOrDefault();
	}

	public T AddComponent<T>() where T : Component, new() {
		T c = new T();
		Engine.Attach( this, c );
		return c;
	}

	/// <summary>
	/// Calls the named method on every component of this object that has it.
	/// </summary>
	public void SendMessage( string message, params object[] args ) {
		foreach( Component c in mComponents.ToArray() ) {
			c.Send( message, args );
		}
	}
}

public class Component : Object {
	public GameObject gameObject;
	internal bool mStarted;
	internal bool mLive;
	static Dictionary<(System.Type, string, int), MethodInfo> sMethods = new Dictionary<(System.Type, string, int), MethodInfo>();

	public Transform transform {
		get { return gameObject.transform; }
	}

	internal void Send( string message, params object[] args ) {
		var key = ( GetType(), message, args.Length );
		if( !sMethods.TryGetValue( key, out MethodInfo method ) ) {
			method = GetType().GetMethod( message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
			sMethods[key] = method = method?.GetParameters().Length == args.Length ? method : null;
		}
		method?.Invoke( this, args );
	}
}

public class MonoBehaviour : Component {
	/// <summary>
	/// Calls the method after the given seconds of scaled time, so a pause holds it.
	/// </summary>
	public void Invoke( string method, float seconds ) {
		Engine.mInvokes.Add( ( this, method, Engine.mTime + seconds ) );
	}
}

public enum Space { World, Self }

/// <summary>
/// Position (the parent's plus its own) and a rotation about z, the only one the scripts use.
/// </summary>
public class Transform {
	public GameObject gameObject;
	Vector3 mLocal;
	float mAngle;
	Transform mParent;

	public Vector3 position {
		get { return mParent == null ? mLocal : mParent.position + mLocal; }
		set { mLocal = mParent == null ? value : value + -mParent.position; }
	}

	public Transform parent {
		get { return mParent; }
		set {
			Vector3 world = position;
			mParent = value;
			position = world;
		}
	}

	public Vector3 eulerAngles {
		get { return new Vector3( 0, 0, mAngle ); }
		set { mAngle = ( value.z % 360 + 360 ) % 360; }
	}

	public Quaternion rotation {
		get { return Quaternion.Euler( 0, 0, mAngle ); }
		set { eulerAngles = value.eulerAngles; }
	}

	public Quaternion localRotation {
		get { return rotation; }
		set { rotation = value; }
	}

	public void Rotate( Vector3 by ) {
		eulerAngles = new Vector3( 0, 0, mAngle + by.z );
	}

	public void Translate( Vector3 by, Space relativeTo ) {
		position = position + by;
	}
}

/// <summary>
/// Runs the scene a frame at a time for the start: OnEnable and Start for new components, trigger
/// contacts, Update, due Invokes, OnGUI, then destroys.
/// </summary>
public static class Engine {
	internal static List<Component> mComponents = new List<Component>();
	public static bool mQuit;
	internal static List<(MonoBehaviour who, string method, float due)> mInvokes = new List<(MonoBehaviour, string, float)>();
	internal static List<GameObject> mDestroy = new List<GameObject>();
	internal static float mTime;
	static HashSet<(Collider, Collider)> sContacts = new HashSet<(Collider, Collider)>();

	/// <summary>
	/// Empties the scene and puts time back, for a new scene.
	/// </summary>
	public static void Clear() {
		mComponents.Clear();
		mInvokes.Clear();
		sContacts.Clear();
		mTime = 0;
		mQuit = false;
		Time.timeScale = 1;
	}

	internal static void Attach( GameObject go, Component c ) {
		c.gameObject = go;
		go.mComponents.Add( c );
		mComponents.Add( c );
	}

	/// <summary>
	/// Marks components that left the hierarchy, and on an activation sends OnEnable to those that
	/// came back into it.
	/// </summary>
	internal static void Refresh( bool wake ) {
		for( int i = 0; i < mComponents.Count; i++ ) {
			Component c = mComponents[i];
			if( !c.gameObject.activeInHierarchy ) {
				c.mLive = false;
			}
			else if( wake && !c.mLive ) {
				c.mLive = true;
				c.Send( "OnEnable" );
			}
		}
	}

	public static void Frame( float seconds ) {
		Time.deltaTime = seconds * Time.timeScale;
		mTime += Time.deltaTime;
		Refresh( true );
		for( int i = 0; i < mComponents.Count; i++ ) {
			Component c = mComponents[i];
			if( c.gameObject.activeInHierarchy && !c.mStarted ) {
				c.mStarted = true;
				c.Send( "Start" );
			}
		}
		Contacts();
		Each( "Update" );
		foreach( var call in mInvokes.ToArray() ) {
			if( call.due <= mTime ) {
				mInvokes.Remove( call );
				call.who.Send( call.method );
			}
		}
		GUI.mControls.Clear();
		Each( "OnGUI" );
		GUI.mTap = null;
		Input.mKeyDown = null;
		foreach( GameObject go in mDestroy ) {
			go.mDestroyed = true;
		}
		if( mDestroy.Count > 0 ) {
			mComponents.RemoveAll( c => Gone( c.gameObject ) );
			mDestroy.Clear();
		}
	}

	static bool Gone( GameObject go ) {
		for( Transform t = go.transform; t != null; t = t.parent ) {
			if( t.gameObject.mDestroyed ) {
				return true;
			}
		}
		return false;
	}

	static void Each( string message ) {
		foreach( Component c in mComponents.ToArray() ) {
			if( c.mStarted && c.gameObject.activeInHierarchy ) {
				c.Send( message );
			}
		}
	}

	/// <summary>
	/// Two active colliders less than one unit apart meet: OnTriggerEnter goes to both, once.
	/// </summary>
	static void Contacts() {
		Collider[] all = Object.FindObjectsOfType<Collider>();
		for( int i = 0; i < all.Length; i++ ) {
			for( int j = i + 1; j < all.Length; j++ ) {
				Vector3 d = all[i].transform.position + -all[j].transform.position;
				bool near = d.x * d.x + d.y * d.y + d.z * d.z < 1;
				if( near && sContacts.Add( ( all[i], all[j] ) ) ) {
					all[i].gameObject.SendMessage( "OnTriggerEnter", all[j] );
					all[j].gameObject.SendMessage( "OnTriggerEnter", all[i] );
				}
				else if( !near ) {
					sContacts.Remove( ( all[i], all[j] ) );
				}
			}
		}
	}
}
}
