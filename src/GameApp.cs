/*
 * Central controller: Start publishes itself and its UI objects through static fields and computes
 * the UI scale. A start click plays the intro animations, and after brandtime seconds Update
 * starts the walker; WalkDone shows the result screen and an ad after a delay; BackToMenu and
 * Restart put the scene back. It also handles pause, sound and spawning of the outfit pickup.
 */
using UnityEngine;
using anysdk;

public class GameApp : MonoBehaviour {

	public NewDrunkWalk mwalk;
	public UIStrat mStartUI;
	public WalkDoneUI mWorkDoneUI;
	public Animator mBrandAnimator;
	public Animator mwalkAnimator;
	public float brandtime;
	public float countdime;
	public bool istime = false;
	public GameObject build;

	public Vector3 StartPos;
	public GameObject jc;
	public GameObject mPause;
	public GameObject mContinue;
	public PicNumber mPicNumber;

	public GameObject modprefab;

	public AudioSource Sound;
	public AudioSource BgSound;
	public AudioSource musicSound;

	private GameObject mod;


	public static NewDrunkWalk walk;
	public static UIStrat StartUI;
	public static WalkDoneUI WorkDoneUI;

	public static GameApp mGameApp;


	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		StartPos = build.transform.position;
		mGameApp = this;
		GameApp.walk = mwalk;
		GameApp.StartUI = mStartUI;
		GameApp.WorkDoneUI = mWorkDoneUI;

		// Integer division: an 800x480 screen gives 800/300 = 2 and 480/480 = 1, so scale becomes
		// 1, the smaller whole factor.
		DataCenter.scale = Screen.width/300;
		if( Screen.height/480 < DataCenter.scale ) {
			DataCenter.scale = Screen.height/480;
		}

		// GetInt returns 0 for a missing key, so the tutorial shows until OnClickJc stores 1.
		if( PlayerPrefs.GetInt("showedjc") == 0 ) {
			jc.SetActive( true );
		}
	}

	public void OnClickJc()
	{
		PlayerPrefs.SetInt("showedjc",1);
		jc.SetActive( false );
	}

	public void Pause()
	{
		// timeScale 0 freezes deltaTime-driven timers; the walker and movers also check
		// DataCenter.mPause.
		Time.timeScale = 0;
		BgSound.Pause();
		musicSound.Pause();
		DataCenter.mPause = true;

		mPause.SetActive( false );
		mContinue.SetActive( true );
	}

	public void Continue()
	{
		Time.timeScale = 1;
		BgSound.Play();
		musicSound.Play();
		DataCenter.mPause = false;

		mPause.SetActive( true );
		mContinue.SetActive( false );
	}

	// Update is called once per frame
	void Update () {
		// Countdown armed by DoGameStart: countdime grows until it passes brandtime, then the walk
		// starts once.
		if( istime ) {
			if( countdime > brandtime ) {
				mwalk.GameStart();
				istime = false;
			}
			else {
				countdime += Time.deltaTime;
			}
		}

		// A pickup spawns when none exists and the stored modlevel is below mTime/10 + 1: at 25 s
		// the bound is 3, so levels 0 to 2 get one. It appears 10 units beyond the walker in z,
		// parented to build.
		if( DataCenter.Start && mod == null
				&& PlayerPrefs.GetInt("modlevel") < (int)(DataCenter.mTime/10 +1) ) {
			mod = GameObject.Instantiate( modprefab,
			                             new Vector3( modprefab.transform.position.x,modprefab.transform.position.y, mwalk.gameObject.transform.position.z + 10 ),
			                             modprefab.transform.localRotation ) as GameObject;
			mod.transform.parent = build.transform;
		}
		else if( !DataCenter.Start && mod != null ) {
			GameObject.Destroy( mod );
		}
	}

	public void DoGameStart() {
		build.transform.position = StartPos;
		mBrandAnimator.SetInteger( "state", 2 );
		mwalkAnimator.SetInteger( "state", 2 );
		countdime = 0;
		istime = true;
		mPause.SetActive( true );
	}

	public void Reset() {
		walk.BackToMenu();
		build.transform.position = StartPos;
	}

	public void BackToMenu() {
		mGameApp.mPicNumber.UpdateDistance();
		mGameApp.Reset();
		mBrandAnimator.SetInteger( "state", 0 );
		mwalkAnimator.SetInteger( "state", 3 );
		mwalk.BackToMenu();
	}

	public static void GameStart()
	{
		mGameApp.OnClickJc();
		mGameApp.DoGameStart();
	}

	public static void Restart()
	{
		mGameApp.mPause.SetActive( true );
		mGameApp.Reset();
		walk.GameStart();
	}

	public static void Back()
	{
		StartUI.gameObject.SetActive( true );
	}

	public static void WalkDone(bool isBreak,int distant)
	{
		WorkDoneUI.distant = distant;
		WorkDoneUI.isbreak = isBreak;
		// The values are stored before the result screen is enabled, since its OnEnable reads
		// them; showing waits 1.5 s.
		mGameApp.Invoke( "DoWalkDone", 1.5f );
	}

	public void DoWalkDone()
	{
		mGameApp.mPause.SetActive( false );
		WorkDoneUI.gameObject.SetActive( true );
		ShowAd();
	}


	/// <summary>
	/// Replaces the looping background clip with one loaded by path from a Resources folder.
	/// </summary>
	public void PlaySound( string audioname )
	{
		BgSound.Stop();
		BgSound.loop = true;
		AudioClip aud = Resources.Load( audioname ) as AudioClip;
		BgSound.clip = aud;
		BgSound.Play();
	}

	public void PlaySoundOneShot( string audioname )
	{
		AudioClip aud = Resources.Load( audioname ) as AudioClip;
		Sound.PlayOneShot( aud );
	}

	/// <summary>
	/// Shows a fullscreen ad only when the ads plugin reports that type is supported.
	/// </summary>
	private void ShowAd(){
		AnySDKAds ads = AnySDKAds.getInstance();
		if(ads.isAdTypeSupported(AdsType.AD_TYPE_FULLSCREEN)){
			ads.showAds(AdsType.AD_TYPE_FULLSCREEN, 1);
		}
	}
}
