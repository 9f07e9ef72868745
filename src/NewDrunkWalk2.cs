/*
 * Sway variant with its own Start button: each frame it rotates about z by player input plus a
 * push toward the current lean that strengthens the longer it lasts, and writes the elapsed time
 * to the completion label once the lean passes mRange.
 */
using UnityEngine;

public class NewDrunkWalk2 : MonoBehaviour {
	private float mForceTime = 0;
	
	private float mCurrentAngle = 0;
	private Quaternion mToAngle;
	private Quaternion mFromAngle;
	private bool mStart = false;
	private float mSpeed;
	private int mDrunkDirection;

	public float mRandomRange = 0;
	public float mStartAngle;
	public float mAngleInterval;
	public float mForceInterval;
	public float mRange;
	public PlayerInput mInput;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if( !DataCenter.Start ) {
			return;
		}
		
		if( GetAbsAngle( transform.eulerAngles.z ) > mRange
		    && GetAbsAngle( transform.eulerAngles.z ) < (360 - mRange) ) {
			// Needs DataCenter.mTxt, which CompleteTxt sets in its Start.
			DataCenter.CompleteTxt = "持续了" + DataCenter.mTime + "s";
			DataCenter.Start = false;
			return;
		}
		
		// Exactly upright flips the push; z in (0, mRange) pushes +1, anything else -1; mForceTime
		// restarts when the push side changes and grows while it holds.
		if( GetAbsAngle( transform.eulerAngles.z ) == 0 ) {
			mForceTime = 0;
			mDrunkDirection = -mDrunkDirection;
		}
		else if( GetAbsAngle( transform.eulerAngles.z ) > 0
		    && GetAbsAngle(transform.eulerAngles.z) < mRange ) {
			if( mDrunkDirection != 1 ) {
				mForceTime = 0;
				mDrunkDirection = 1;
			}
			else {
				mForceTime += Time.deltaTime;
			}
		}
		else {
			if( mDrunkDirection != -1 ) {
				mForceTime = 0;
				mDrunkDirection = -1;
			}
			else {
				mForceTime += Time.deltaTime;
			}
		}

		transform.Rotate( new Vector3( 0, 0, GetSpeed() * Time.deltaTime ) );
	}
	
	float GetSpeed()
	{
		// Start 10, interval 5, level 2 and 1.5 s on one side give 10 + 10 + 15 = 35 degrees per
		// second.
		float angle = mStartAngle + DataCenter.mTimeLevel * mAngleInterval + mForceTime * DataCenter.mTimeLevel * mAngleInterval;
		return mInput.PlayerRotate() + mDrunkDirection * angle;
	}
	float GetAbsAngle( float ang ) {
		return (ang + 360)%360;
	}
	void GameStart() {
		DataCenter.Start = true;
		mForceTime = 0;
		transform.eulerAngles = new Vector3( 0, 0, 0);
		mDrunkDirection = Random.Range( 0, 2 );
		if( mDrunkDirection == 0 ) {
			mDrunkDirection = -1;
		}
	}
	
	void OnGUI() {
		if( GUI.Button( new Rect( 10, 10, 100, 50 ), "Start" ) ) {
			GameStart();
		}
		// Prints the current rotation speed under the button.
		GUI.Label( new Rect( 10, 60, 300, 100 ), GetSpeed().ToString() );
	}
}
