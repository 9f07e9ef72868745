/*
 * Draws a textured GUI button placed by screen fractions; a click plays a click sound and, if
 * target is set, sends it the message named in funtion.
 */
using UnityEngine;

public class GUIButton : MonoBehaviour {

	public Texture2D normal;
	public Texture2D hover;
	public Texture2D active;

	public Rect mPos;

	public int fontsize;
	public string txt;
	public GameObject target;
	public string funtion;
	public Font font;
	public int depth;

	private GUIStyle mStyle = new GUIStyle();

	// Use this for initialization
	void Start () {
		mStyle.normal.background = normal;
		mStyle.hover.background = hover;
		mStyle.active.background = active;
		mStyle.alignment = TextAnchor.MiddleCenter;
		mStyle.font = font;
		// DataCenter.scale is read only here; a scale set later is not picked up, and while it is
		// 0 the font size is 0.
		mStyle.fontSize = (int)(fontsize * DataCenter.scale);
		mStyle.stretchWidth = true;
		mStyle.stretchHeight = true;
	}
	
	void OnGUI () {
		GUI.depth = depth;
		// mPos holds fractions: x 0.1 on an 800-pixel-wide screen places the button at 80 pixels.
		if( GUI.Button( new Rect( Screen.width * mPos.x, Screen.height * mPos.y, Screen.width * mPos.width, Screen.height * mPos.height ), new GUIContent( txt ), mStyle ) ) {
			GameApp.mGameApp.PlaySoundOneShot( "music/click" );
			if( target != null ) {
				target.SendMessage( funtion );
			}
		}
	}
}
