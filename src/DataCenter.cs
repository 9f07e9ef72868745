/*
 * Static state shared by the game scripts: run time and level, sideways tilt state, UI scale and
 * pause flag.
 */
using UnityEngine;

public class DataCenter{
	private static bool mStart = false;
	public static float mTime = 0;
	public static float mTimeLevel = 0;
	public static float mTimeInterval = 0;

	public static int mPlayerDirection = 0;
	public static float mPlayerTime = 0;


	public static string mCompleteTxt;
	public static GameObject mTxt;
	public static float scale;

	public static bool mPause;

	public static bool Start {
		get {
			return mStart;
		}
		// Any assignment zeroes the run time, level and tilt state; only true also clears the
		// completion text, which needs mTxt already set.
		set {
			mStart = value;
			mTime = 0;
			mTimeLevel = 0;
			mPlayerDirection = 0;
			mPlayerTime = 0;
			if( mStart ) {
				CompleteTxt = string.Empty;
			}
		}
	}

	public static string CompleteTxt {
		get {
			return mCompleteTxt;
		}
		set {
			mCompleteTxt = value;
			GUIText label = mTxt.GetComponent<GUIText>();
			label.text = mCompleteTxt;
		}
	}
}
