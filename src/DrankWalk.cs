/*
 * Sways this object about z while running: once mForceTime reaches mForceInterval it picks a new
 * target tilt, then lerps from the last rotation toward it, and it stops when the lean passes 60
 * degrees either side. The on-screen Start button resets the rotation and begins the sway.
 */
using UnityEngine;

public class DrankWalk : MonoBehaviour {

	private float mTime = 0f;
	private float mTimeLevel = 0;
	private float mForceTime = 0;

	private float mCurrentAngle = 0;
	private Quaternion mToAngle;
	private Quaternion mFromAngle;
	private bool mStart = false;


	public float mRandomRange = 0;
	public float mStartAngle;
	public float mTimeInterval;
	public float mAngleInterval;
	public float mForceInterval;

	// Use this for initialization
	void Start () {
		mTime = 0;
		mTimeLevel = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if( !mStart ) {
			return;
		}

		// eulerAngles.z lies in 0..360, so 60..300 means leaning more than 60 degrees either way.
		if( GetAbsAngle( transform.eulerAngles.z ) > 60
		    && GetAbsAngle( transform.eulerAngles.z ) < 300 ) {
			mStart = false;
			return;
		}

		mTime += Time.deltaTime;
		// Level rises by at most one per frame: with mTimeInterval 5 it becomes 1 after 5 s and 2
		// after 10 s.
		if( mTime > (mTimeLevel + 1) * mTimeInterval ) {
			mTimeLevel++;
		}

		if( mForceTime < mForceInterval ) {
			mForceTime += Time.deltaTime;
			// The lerp factor is elapsed seconds, which Lerp clamps to 1, so the target is reached
			// one second into the interval.
			transform.localRotation = Quaternion.Lerp( mFromAngle, mToAngle, mForceTime );
		}
		else {
			mForceTime = 0;
			int dir;
			// Near upright (within mRandomRange of 0) the side is random; otherwise a target z in
			// (0,90) keeps +1 and anything else gives -1.
			if( GetAbsAngle( mToAngle.eulerAngles.z ) < mRandomRange
			    || GetAbsAngle( mToAngle.eulerAngles.z ) > (360 - mRandomRange) ) {
				dir = Random.Range( 0, 2 );
				if( dir == 0 ) {
					dir = -1;
				}
			}
			else {
				if( mToAngle.eulerAngles.z > 0
				    && mToAngle.eulerAngles.z < 90 ) {
					dir = 1;
				}
				else {
					dir = -1;
				}
			}
			
			// The step grows with level: start 10, interval 5, level 2 adds 20 degrees to the
			// previous target z.
			float angle =  mStartAngle + mTimeLevel * mAngleInterval;
			Debug.Log( mToAngle.eulerAngles.z + "," + dir*angle );
			angle = dir*angle + mToAngle.eulerAngles.z;
			
			mToAngle = Quaternion.Euler( 0, 0, angle );
			mFromAngle = transform.rotation;
		}
	}



	/// <summary>
	/// Wraps angles from -360 upward into 0..360; for example -30 gives 330.
	/// </summary>
	float GetAbsAngle( float ang ) {
		return (ang + 360)%360;
	}

	void GameStart() {
		mStart = true;
		mTime = 0;
		mTimeLevel = 0;
		mForceTime = 0;
		transform.eulerAngles = new Vector3( 0, 0, 0);
		int dir = Random.Range( 0, 2 );
		if( dir == 0 ) {
			dir = -1;
		}
		float angle =  mStartAngle + mTimeLevel * mAngleInterval;
		
		mToAngle = Quaternion.Euler( 0, 0, dir*angle + transform.eulerAngles.z );
		mFromAngle = Quaternion.Euler( 0, 0, 0 );
	}
	
	void OnGUI() {
		if( GUI.Button( new Rect( 10, 10, 100, 100 ), "Start" ) ) {
			GameStart();
		}
	}
}
