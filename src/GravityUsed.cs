/*
 * Sets physics gravity from device tilt each frame, scaled by 10 with x mirrored, prints the raw
 * readings and quits on Escape.
 */
using UnityEngine;

public class GravityUsed : MonoBehaviour {

	private Vector3 mVec;
	// Use this for initialization
	void Start () {
		// Done in Start too so gravity is tilt-based before the first frame.
		mVec = Input.acceleration*10;
		mVec.x = -mVec.x;
		Physics.gravity = mVec;
	}
	
	// Update is called once per frame
	void Update () {
		mVec = Input.acceleration*10;
		mVec.x = -mVec.x;
		Physics.gravity = mVec;

		if(Input.GetKeyDown(KeyCode.Escape) ) {
			Application.Quit ();
		}
	}

	void OnGUI() {
		GUI.Label( new Rect( 10, 10, 100, 100 ), string.Format( "{0:0.00},{1:0.00},{2:0.00}",Input.acceleration.x, Input.acceleration.y, Input.acceleration.z ) );
	}
}
