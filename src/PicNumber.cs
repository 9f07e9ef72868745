/*
 * Shows the stored best distance as two digit textures loaded from Resources by name.
 */
using UnityEngine;

public class PicNumber : MonoBehaviour {

	public GameObject ten;
	public GameObject bits;
	// Use this for initialization
	void Start () {
		UpdateDistance();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void UpdateDistance()
	{
		int distance = PlayerPrefs.GetInt("Distant");
		// A best of 47 loads textures "4" and "7"; 100 or more gives a tens value above 9.
		int tens = distance/10;
		int ones = distance%10;
		if( ten != null ) {
			ten.renderer.material.mainTexture = Resources.Load( tens.ToString() ) as Texture2D;
		}
		if( bits != null ) {
			bits.renderer.material.mainTexture = Resources.Load( ones.ToString() ) as Texture2D;
		}
	
	}

}
