using UnityEngine;

public class CompleteTxt : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Registers this object's GUIText so DataCenter.CompleteTxt has somewhere to write.
		DataCenter.mTxt = this.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
