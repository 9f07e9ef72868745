/*
 * Shows a number as two GUILable digit textures; setting Num reloads them.
 */
using UnityEngine;

public class UIPicNumber : MonoBehaviour {
	
	public GUILable UIten;
	public GUILable UIbits;
	private int mNum;
	// Use this for initialization
	void Start () {
		UpdateDistance();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public int Num
	{
		get{
			return mNum;
		}
		set{
			mNum = value;
			UpdateDistance();
		}
	}
	
	public void UpdateDistance()
	{
		// 35 gives "3" and "5"; only 0 to 99 map to single-digit textures.
		int tens = Num/10;
		int ones = Num%10;
		if( UIten != null ) {
			UIten.normal = Resources.Load( tens.ToString() ) as Texture2D;
		}
		if( UIbits != null ) {
			UIbits.normal = Resources.Load( ones.ToString() ) as Texture2D;
		}
		
	}
}
