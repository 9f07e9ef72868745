/*
 * Start menu: on enable it shows the best distance in meters, and a click hides it and starts the
 * game.
 */
using UnityEngine;

public class UIStrat : MonoBehaviour {

	public GUILable Distant;

	// Use this for initialization
	void Start () {
		GameApp.StartUI = this;
	}
	
	void OnEnable () {
		if( Distant.gameObject.activeSelf ) {
			Distant.txt = PlayerPrefs.GetInt("Distant") + "米";
		}
	}

	public void OnClick()
	{
		this.gameObject.SetActive( false );
		GameApp.GameStart();
	}
}
