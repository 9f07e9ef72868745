/*
 * Draws a styled label placed by screen fractions, with font size scaled once at start by
 * DataCenter.scale.
 */
using UnityEngine;

public class GUILable : MonoBehaviour {
	
	public Texture2D normal;
	public Color color;
	public Texture2D hover;
	
	public Rect mPos;
	
	public int fontsize;
	public string txt;
	public TextAnchor txtanchor;
	public bool wordwarp;
	public Font font;
	public int depth;

	private GUIStyle mStyle = new GUIStyle();
	
	// Use this for initialization
	void Start () {
		mStyle.font = font;
		mStyle.fontSize = (int)(fontsize * DataCenter.scale);
		mStyle.normal.background = normal;
		mStyle.normal.textColor = color;
		mStyle.hover.background = hover;
		mStyle.alignment = txtanchor;
		mStyle.wordWrap = wordwarp;
	}
	
	void OnGUI () {
		GUI.depth = depth;
		// The normal background is copied again every frame so that a texture swapped in by
		// UIPicNumber shows on the next draw.
		mStyle.normal.background = normal;
		GUI.Label( new Rect( Screen.width * mPos.x, Screen.height * mPos.y, Screen.width * mPos.width, Screen.height * mPos.height ), txt, mStyle );
	}
}
