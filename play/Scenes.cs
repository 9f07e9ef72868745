/*
 * Puts together each named scene by hand so the stub engine can run it. Build resets the engine
 * and the device statics, then one branch creates GameObjects and components and fills their
 * public fields. Every object goes through Add, which appends its components to the engine's list,
 * so the order of calls here is the order Start is sent in on the first frame. Objects switched
 * off here get no Start, Update or OnGUI until something activates them.
 */
using System.Globalization;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code with their fields set, as Unity does from the scene files
/// on the phone: the main scene, and the test scenes drank, walk2 and gravity.
/// </summary>
public static class Scenes {
	public static bool Build( string name ) {
		// Clear empties the component list, pending invokes and contacts and sets the time scale
		// back to 1, so a second Build carries nothing over from the scene before.
		Engine.Clear();
		// Invariant culture makes float.TryParse on play commands and the stubs' number formats
		// use a dot, so "wait 0.5" parses and gravity prints as -5.00.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Screen.width = 720;
		Screen.height = 1280;
		Application.platform = RuntimePlatform.Android;
		Input.acceleration = new Vector3( 0, -1, 0 );
		switch( name ) {
		case "main":
			MainScene();
			return true;
		case "drank":
			DrankWalk drank = Add<DrankWalk>( "walker" );
			drank.gameObject.AddComponent<Renderer>();
			drank.mRandomRange = 15;
			drank.mStartAngle = 10;
			drank.mTimeInterval = 5;
			drank.mAngleInterval = 5;
			drank.mForceInterval = 1;
			return true;
		case "walk2":
			Add<TimeManage>( "time" ).mTimeInterval = 5;
			Add<CompleteTxt>( "CompleteTxt" ).gameObject.AddComponent<GUIText>();
			NewDrunkWalk2 walk2 = Add<NewDrunkWalk2>( "walker" );
			walk2.gameObject.AddComponent<Renderer>();
			walk2.mInput = Tilt( walk2.gameObject );
			walk2.mStartAngle = 10;
			walk2.mAngleInterval = 2;
			walk2.mRange = 45;
			return true;
		case "gravity":
			Add<GravityUsed>( "gravity" );
			return true;
		}
		// An unknown name builds nothing; the caller then prints the scene list and exits with 1.
		return false;
	}

	/// <summary>
	/// GameApp comes first: the buttons and labels read DataCenter.scale in their Start.
	/// </summary>
	static void MainScene() {
		GameApp app = Add<GameApp>( "GameApp" );
		app.gameObject.AddComponent<TimeManage>().mTimeInterval = 5;
		app.brandtime = 1;
		// These object names appear in the printed audio lines, which give the object and then the
		// clip, as in "music music/walk plays" for BgSound.
		app.Sound = Add<AudioSource>( "sound", app.gameObject );
		app.BgSound = Add<AudioSource>( "music", app.gameObject );
		app.musicSound = Add<AudioSource>( "background", app.gameObject );
		Add<CompleteTxt>( "CompleteTxt" ).gameObject.AddComponent<GUIText>();
		app.mBrandAnimator = Add<Animator>( "brand" );
		app.mwalkAnimator = Add<Animator>( "walk" );
		app.build = Part( "build", null );
		app.build.AddComponent<moveY>();

		NewDrunkWalk walk = app.mwalk = Add<NewDrunkWalk>( "walker" );
		GameObject walker = walk.gameObject;
		walk.mRandomRange = 10;
		walk.mStartAngle = 6;
		walk.mAngleInterval = 1.5f;
		walk.mForceInterval = 1;
		walk.mInput = Tilt( walker );
		walk.mAnimator = walker.AddComponent<Animator>();
		walker.AddComponent<Collider>();
		walker.AddComponent<Renderer>();
		ModChange outfit = walker.AddComponent<ModChange>();
		outfit.hat1 = Part( "hat1", walker );
		outfit.hat2 = Part( "hat2", walker );
		outfit.hat3 = Part( "hat3", walker );
		outfit.class1 = Part( "class1", walker );
		outfit.class2 = Part( "class2", walker );
		outfit.class3 = Part( "class3", walker );
		outfit.trousers = Part( "trousers", walker );
		outfit.jiupin = Part( "jiupin", walker );
		outfit.color1 = new Color( 0.2f, 0.2f, 0.6f );
		outfit.color2 = new Color( 0.8f, 0.1f, 0.1f );
		outfit.jiupincolor1 = new Color( 0.5f, 0.3f, 0.1f );
		outfit.jiupincolor2 = new Color( 1, 0.8f, 0 );
		// The timer digits start hidden: SetActive(false) marks their components not live, so they
		// get no Start, Update or OnGUI until reactivated, when OnEnable is sent.
		walk.mlable = Digits( "timer", null, 0.42f, 0.02f );
		walk.mlable.gameObject.SetActive( false );

		// The pickup prefab waits under an inactive holder, out of the running scene.
		GameObject prefabs = new GameObject( "prefabs" );
		// The holder is switched off before the pickup is added, so the pickup is never active in
		// the hierarchy, and the contact check and FindObjectsOfType skip its Collider.
		prefabs.SetActive( false );
		app.modprefab = Part( "pickup", prefabs );
		// Instantiate copies the tag and clones each component, Collider included, so a copy of
		// the pickup can meet the walker's Collider once they are under one unit apart.
		app.modprefab.tag = "mod";
		app.modprefab.AddComponent<Collider>();

		UIStrat menu = app.mStartUI = Add<UIStrat>( "menu" );
		menu.Distant = Label( "Distant", menu.gameObject, 0.3f, 0.35f, 0.4f, 0.08f, "" );
		Button( "Start", menu.gameObject, 0.3f, 0.5f, 0.4f, 0.1f, menu.gameObject, "OnClick" );
		app.jc = Button( "How to play: tilt the phone to keep him upright", null, 0.1f, 0.8f, 0.8f, 0.1f, app.gameObject, "OnClickJc" );
		app.mPause = Button( "Pause", null, 0.8f, 0.02f, 0.18f, 0.06f, app.gameObject, "Pause" );
		app.mContinue = Button( "Continue", null, 0.3f, 0.45f, 0.4f, 0.08f, app.gameObject, "Continue" );
		app.jc.SetActive( false );
		app.mPause.SetActive( false );
		app.mContinue.SetActive( false );

		app.mPicNumber = Add<PicNumber>( "best" );
		app.mPicNumber.ten = Part( "best tens", app.mPicNumber.gameObject );
		app.mPicNumber.bits = Part( "best ones", app.mPicNumber.gameObject );

		WalkDoneUI done = app.mWorkDoneUI = Add<WalkDoneUI>( "result" );
		GameObject panel = done.gameObject;
		done.pojilu = Label( "pojilu", panel, 0.2f, 0.2f, 0.6f, 0.06f, "Distance / Best" );
		done.distantlable = Digits( "distance", panel, 0.42f, 0.28f );
		done.bestdistant = Digits( "best", panel, 0.42f, 0.38f );
		Button( "Back", panel, 0.05f, 0.55f, 0.28f, 0.08f, panel, "OnBack" );
		Button( "Share", panel, 0.36f, 0.55f, 0.28f, 0.08f, panel, "OnWeChat" );
		Button( "Restart", panel, 0.67f, 0.55f, 0.28f, 0.08f, panel, "OnRestart" );
		panel.SetActive( false );
	}

	/// <summary>
	/// Setting parent keeps the world position, which is the origin for a new object, so the
	/// child's local offset is zero.
	/// </summary>
	static T Add<T>( string name, GameObject parent = null ) where T : Component, new() {
		GameObject go = new GameObject( name );
		if( parent != null ) {
			go.transform.parent = parent.transform;
		}
		return go.AddComponent<T>();
	}

	static GameObject Part( string name, GameObject parent ) {
		// A Renderer makes the part show in the printed screen with its name, z, rotation and
		// texture or colour.
		return Add<Renderer>( name, parent ).gameObject;
	}

	static PlayerInput Tilt( GameObject walker ) {
		PlayerInput input = walker.AddComponent<PlayerInput>();
		input.mSensitivity = 0.15f;
		input.mStartRotate = 10;
		input.mDeltaRotate = 2;
		input.mPower = 1;
		return input;
	}

	static GUILable Label( string name, GameObject parent, float x, float y, float width, float height, string txt ) {
		GUILable label = Add<GUILable>( name, parent );
		// mPos holds screen fractions, not pixels: the Distant label at 0.3, 0.35, 0.4, 0.08 is
		// listed at 216,448 288x102 on the 720×1280 screen.
		label.mPos = new Rect( x, y, width, height );
		label.txt = txt;
		label.fontsize = 12;
		label.color = new Color( 1, 1, 1 );
		label.txtanchor = TextAnchor.MiddleCenter;
		return label;
	}

	static GameObject Button( string txt, GameObject parent, float x, float y, float width, float height, GameObject target, string funtion ) {
		GUIButton button = Add<GUIButton>( txt, parent );
		button.mPos = new Rect( x, y, width, height );
		button.txt = txt;
		button.fontsize = 14;
		button.target = target;
		button.funtion = funtion;
		return button.gameObject;
	}

	/// <summary>
	/// Two digits side by side, each a GUILable whose background is the digit's texture.
	/// </summary>
	static UIPicNumber Digits( string name, GameObject parent, float x, float y ) {
		UIPicNumber number = Add<UIPicNumber>( name, parent );
		number.UIten = Label( name + " tens", number.gameObject, x, y, 0.08f, 0.06f, "" );
		number.UIbits = Label( name + " ones", number.gameObject, x + 0.08f, y, 0.08f, 0.06f, "" );
		return number;
	}
}
