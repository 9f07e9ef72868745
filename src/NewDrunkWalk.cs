/*
 * Player sway: each frame of an unpaused run it rotates about z by the player's tilt input plus a
 * drunk push that grows with DataCenter.mTimeLevel, and ends the run on a fall or at 79 s. Once
 * mForceTime reaches mForceInterval it re-picks the push direction, following the player's tilt
 * when there is one. GameStart resets pose and run state; BackToMenu only resets pose.
 */
using UnityEngine;

public class NewDrunkWalk : MonoBehaviour {

	private float mForceTime = 0;
	
	private float mCurrentAngle = 0;
	private Quaternion mToAngle;
	private Quaternion mFromAngle;
	private bool mStart = false;
	private float mSpeed;
	private int mDrunkDirection;
	private Vector3 originpos;
	private float mDrunkTime;

	public float mRandomRange = 0;
	public float mStartAngle;
	public float mAngleInterval;
	public float mForceInterval;
	public PlayerInput mInput;
	public Animator mAnimator;
	public UIPicNumber mlable;

	// Use this for initialization
	void Start () {
		GameApp.walk = this;
		originpos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if( !DataCenter.Start || DataCenter.mPause ) {
			return;
		}

		// Elapsed seconds double as the distance shown.
		mlable.Num = (int)DataCenter.mTime;
		float angle = GetAbsAngle( transform.eulerAngles.z );

		// Ends on a lean past 60 degrees either way or at 79 s; a new best is saved under
		// "Distant" and reported to WalkDone as true.
		if( ( angle > 60 && angle < 300 ) || DataCenter.mTime >= 79 ) {
			GameApp.mGameApp.BgSound.Stop();

			int bestscore = PlayerPrefs.GetInt( "Distant" );
			if( (int)DataCenter.mTime > bestscore ) {
				PlayerPrefs.SetInt( "Distant", (int)DataCenter.mTime );
				GameApp.WalkDone( true,(int)DataCenter.mTime );
			}
			else {
				GameApp.WalkDone( false,(int)DataCenter.mTime );
			}

			DataCenter.Start = false;
			// Under 180 degrees picks fall state 1, otherwise -1.
			if( angle < 180 ) {
				mAnimator.SetInteger("state",1);
			}
			else {
				mAnimator.SetInteger("state",-1);
			}
			GameApp.mGameApp.PlaySoundOneShot("music/down");
			mlable.gameObject.SetActive( false );
			return;
		}

		// With mDrunkTime starting at 1, the sound first plays once mTime passes 2.0 s, since (2 +
		// 1.66) / 3.66 = 1, then about every 3.66 s.
		if( (DataCenter.mTime + 1.66) / 3.66 > mDrunkTime ) { 
			mDrunkTime+=1;
			GameApp.mGameApp.PlaySoundOneShot("music/drunk");
		}

		if( mForceTime < mForceInterval ) {
			mForceTime += Time.deltaTime;
			transform.Rotate( new Vector3( 0, 0, GetSpeed() * Time.deltaTime ) );
		}
		else {
			mForceTime = 0;
			if( DataCenter.mPlayerDirection != 0 ) {
				mDrunkDirection = DataCenter.mPlayerDirection;
			}
			else {
				// With no tilt input, near upright picks a random side; otherwise the push follows
				// the lean, z in (0,90) giving +1.
				if( GetAbsAngle( transform.eulerAngles.z ) < mRandomRange
				    || GetAbsAngle( transform.eulerAngles.z ) > (360 - mRandomRange) ) {
					mDrunkDirection = Random.Range( 0, 2 );
					if( mDrunkDirection == 0 ) {
						mDrunkDirection = -1;
					}
				}
				else {
					if( transform.eulerAngles.z > 0
					    && transform.eulerAngles.z < 90 ) {
						mDrunkDirection = 1;
					}
					else {
						mDrunkDirection = -1;
					}
				}
			}
		}
	}

	float GetSpeed()
	{
		// Start 20, interval 5, level 3 gives 35 degrees per second toward mDrunkDirection, added
		// to the player's rotation.
		float angle = mStartAngle + DataCenter.mTimeLevel * mAngleInterval;
		return mInput.PlayerRotate() + mDrunkDirection * angle;
	}

	float GetAbsAngle( float ang ) {
		return (ang + 360)%360;
	}

	public void GameStart() {
		mDrunkTime = 1;
		// Setting Start true also zeroes the shared timers and tilt state.
		DataCenter.Start = true;
		mForceTime = 0;
		transform.position = originpos;
		transform.eulerAngles = new Vector3( 0, 0, 0);
		mDrunkDirection = Random.Range( 0, 2 );
		if( mDrunkDirection == 0 ) {
			mDrunkDirection = -1;
		}
		mAnimator.SetInteger( "state", 0 );
		mlable.gameObject.SetActive( true );
		GameApp.mGameApp.PlaySound("music/walk");
	}

	public void BackToMenu() {
		transform.position = originpos;
		transform.eulerAngles = new Vector3( 0, 0, 0);
	}
}
