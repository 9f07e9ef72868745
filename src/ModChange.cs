/*
 * Dresses the character by the stored modlevel: Reset hides every hat and outfit and restores the
 * base colors, then the switch turns on the pieces for that level. Touching an object tagged mod
 * raises the stored level, plays a sound, redresses and removes the pickup.
 */
using UnityEngine;

public class ModChange : MonoBehaviour {
	
	public GameObject hat1;
	public GameObject hat2;
	public GameObject hat3;
	public GameObject class1;
	public GameObject class2;
	public GameObject class3;
	public GameObject trousers;
	public GameObject jiupin;
	public Color color1;
	public Color color2;
	public Color jiupincolor1;
	public Color jiupincolor2;
	public int level;

	// Use this for initialization
	void Start () {
		ChangeMod();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if( other.gameObject.tag == "mod" ) {
			// The level persists in PlayerPrefs across sessions and each pickup adds one with no
			// upper bound here.
			PlayerPrefs.SetInt("modlevel",PlayerPrefs.GetInt("modlevel")+1);
			GameApp.mGameApp.PlaySoundOneShot( "music/change" );
			ChangeMod();
			GameObject.Destroy( other.gameObject );
		}
	}

	void ChangeMod() {
		Reset();
		// Levels 1 to 7 have their own looks, with 6 and 7 identical; 0 and anything above 7 fall
		// to the default hat1 and class1, so an eighth pickup brings back the starting look.
		switch (PlayerPrefs.GetInt("modlevel"))
		{
		case 1:
			hat2.SetActive( true );
			class1.SetActive( true );
			break;
		case 2:
			hat2.SetActive( true );
			class2.SetActive( true );
			break;
		case 3:
			hat2.SetActive( true );
			class2.SetActive( true );
			trousers.renderer.material.color = color2;
			break;
		case 4:
			hat3.SetActive( true );
			class2.SetActive( true );
			trousers.renderer.material.color = color2;
			break;
		case 5:
			hat3.SetActive( true );
			class3.SetActive( true );
			trousers.renderer.material.color = color2;
			break;
		case 6:
			hat3.SetActive( true );
			class3.SetActive( true );
			trousers.renderer.material.color = color2;
			jiupin.renderer.material.color = jiupincolor2;
			break;
		case 7:
			hat3.SetActive( true );
			class3.SetActive( true );
			trousers.renderer.material.color = color2;
			jiupin.renderer.material.color = jiupincolor2;
			break;
		default:
			hat1.SetActive( true );
			class1.SetActive( true );
			break;
		}
	}

	/// <summary>
	/// Needed before every switch case because the cases only turn pieces on.
	/// </summary>
	void Reset() {
		hat1.SetActive( false );
		hat2.SetActive( false );
		hat3.SetActive( false );

		class1.SetActive( false );
		class2.SetActive( false );
		class3.SetActive( false );

		trousers.renderer.material.color = color1;
		jiupin.renderer.material.color = jiupincolor1;
	}
}
