using UnityEngine;

/// <summary>
/// Holds a level value and nothing else.
/// </summary>
public class ModInfo : MonoBehaviour {
	
	public int level;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
