using UnityEngine;

/// <summary>
/// Empty component.
/// </summary>
public class GUIStytleVlue : MonoBehaviour {

	// Use this for initialization
	public void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
