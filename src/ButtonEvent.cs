using UnityEngine;

/// <summary>
/// Empty component whose OnClick does nothing; kept only so scenes can reference it.
/// </summary>
public class ButtonEvent : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick()
	{
	}
}
