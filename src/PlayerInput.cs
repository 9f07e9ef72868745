/*
 * Turns sideways tilt into shared state: direction +1 or -1 beyond mSensitivity, else 0, plus how
 * long that side has been held; PlayerRotate turns it into degrees per second.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour {

	public float mSensitivity;
	public float mStartRotate;
	public float mDeltaRotate;
	public float mPower;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if( !DataCenter.Start ) {
			return;
		}

		// Switching sides restarts the held time; the dead zone clears both direction and time.
		if( Input.acceleration.x > mSensitivity ) {
			if( DataCenter.mPlayerDirection != 1 ) {
				DataCenter.mPlayerTime = 0;
				DataCenter.mPlayerDirection = 1;
			}
			else {
				DataCenter.mPlayerTime += Time.deltaTime;
			}
		}
		else if( Input.acceleration.x < -mSensitivity ) {
			if( DataCenter.mPlayerDirection != -1 ) {
				DataCenter.mPlayerTime = 0;
				DataCenter.mPlayerDirection = -1;
			}
			else {
				DataCenter.mPlayerTime += Time.deltaTime;
			}
		}
		else {
			DataCenter.mPlayerDirection = 0;
			DataCenter.mPlayerTime = 0;
		}
	}

	public float PlayerRotate() 
	{
		// Grows with held time raised to mPower, tilt strength and level; the sign comes from
		// direction, so direction 0 gives no rotation.
		return ( Mathf.Pow( DataCenter.mPlayerTime, mPower ) 
		        * (DataCenter.mTimeLevel + 1) * 310 * Mathf.Abs( Input.acceleration.x ) + mStartRotate + (DataCenter.mTimeLevel + 1) * mDeltaRotate ) * DataCenter.mPlayerDirection;
	}
}
