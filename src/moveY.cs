using UnityEngine;

/// <summary>
/// Moves this object backward on z each frame while a walk runs, so the scenery appears to move
/// toward the walker.
/// </summary>
public class moveY : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if( DataCenter.Start && !DataCenter.mPause ) {
			transform.Translate(-Vector3.forward * Time.deltaTime, Space.World);
		}
	}
}
