/*
 * Result screen: on enable it shows this run's distance and the stored best; its buttons return to
 * the menu, restart, or pass the distance to the Android activity.
 */
using UnityEngine;
using anysdk;

public class WalkDoneUI : MonoBehaviour {

	
	public int distant = 0;
	public bool isbreak;
	public GUILable pojilu;
	public UIPicNumber distantlable;
	public UIPicNumber bestdistant;

	// Use this for initialization
	void Start () {
		GameApp.WorkDoneUI = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// distant and isbreak must be set, as GameApp.WalkDone does, before the screen is enabled.
	/// </summary>
	void OnEnable()
	{
		distantlable.Num = distant;
		bestdistant.Num = PlayerPrefs.GetInt("Distant");
	}

	public void OnBack()
	{
		GameApp.mGameApp.BackToMenu();
		// The scene resets now, while the menu reappears and this screen hides after 0.5 s.
		this.Invoke ("DoBack",0.5f);
	}

	public void OnWeChat()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
			using( AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity") ) {
				// Calls the activity method of the same name with the distance as a string; on
				// other platforms nothing happens.
				jo.Call( "OnWeChat" , new string[]{distant.ToString()} );
			}
		}
	}

	public void Hide()
	{
		this.gameObject.SetActive( false );
	}

	public void OnRestart()
	{
		GameApp.Restart();
		this.Invoke ("Hide",0.1f);
	}

	public void DoBack()
	{
		GameApp.Back();
		this.gameObject.SetActive( false );
	}
}
