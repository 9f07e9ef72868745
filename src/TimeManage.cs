using UnityEngine;

/// <summary>
/// Advances the shared walk clock and the difficulty level.
/// </summary>
public class TimeManage : MonoBehaviour {

	public float mTimeInterval;
	// Use this for initialization
	void Start () {
		DataCenter.mTimeInterval = mTimeInterval;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) ) {
			Application.Quit ();
		}

		if( !DataCenter.Start ) {
			return;
		}

		DataCenter.mTime += Time.deltaTime;
		// Level rises once per mTimeInterval, at most once per frame.
		if( DataCenter.mTime > (DataCenter.mTimeLevel + 1) * mTimeInterval ) {
			DataCenter.mTimeLevel++;
		}
	}
}
