/*
 * Runs the level menu: every frame it reads the sahne2 to sahne10 unlock flags from PlayerPrefs to
 * show or hide the kilit lock objects. Each Level method records the chosen level and starts
 * gameplay. Level 1 has no flag and no lock here, so it is always selectable. The static
 * levelIndex is zero-based and is read by GameController to pick the track and terrain.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour {

	// Use this for initialization

	public Button level2object;
	public Button level3object;
	public Button level4object;
	public Button level5object;
	public Button level6object;
	public Button level7object;
	public Button level8object;
	public Button level9object;
	public Button level10object;

	public GameObject kilit2;
	public GameObject kilit3;
	public GameObject kilit4;
	public GameObject kilit5;
	public GameObject kilit6;
	public GameObject kilit7;
	public GameObject kilit8;
	public GameObject kilit9;
	public GameObject kilit10;

	public AudioClip click;
	/// <summary>
	/// When true, OnGUI covers the whole screen with loadingTexture until the scene changes.
	/// </summary>
	public bool goster = false;
	public Texture loadingTexture;
	public static int levelIndex;



	void Start () {

		Debug.Log (PlayerPrefs.GetInt ("Coins"));
	}
	
	// Update is called once per frame
	void Update () {
		int control2 = PlayerPrefs.GetInt ("sahne2");
		int control3 = PlayerPrefs.GetInt ("sahne3");
		int control4 = PlayerPrefs.GetInt ("sahne4");
		int control5 = PlayerPrefs.GetInt ("sahne5");
		int control6 = PlayerPrefs.GetInt ("sahne6");
		int control7 = PlayerPrefs.GetInt ("sahne7");
		int control8 = PlayerPrefs.GetInt ("sahne8");
		int control9 = PlayerPrefs.GetInt ("sahne9");
		int control10 = PlayerPrefs.GetInt ("sahne10");
		// A flag of 1 only hides the lock object; any other value disables the button component.
		// Nothing in this class sets enabled back to true.
		if (control2 == 1) {
			kilit2.SetActive(false);
		} else {
			level2object.enabled = false;
		}
		if (control3 == 1) {
			kilit3.SetActive(false);
		} else {
			level3object.enabled = false;
		}
		if (control4 == 1) {
			kilit4.SetActive(false);
		} else {
			level4object.enabled = false;
		}
		if (control5 == 1) {
			kilit5.SetActive(false);
		} else {
			level5object.enabled = false;
		}
		if (control6 == 1) {
			kilit6.SetActive(false);
		} else {
			level6object.enabled = false;
		}
		if (control7 == 1) {
			kilit7.SetActive(false);
		} else {
			level7object.enabled = false;
		}

		if (control8 == 1) {
			kilit8.SetActive(false);
		} else {
			level8object.enabled = false;
		}

		if (control9 == 1) {
			kilit9.SetActive(false);
		} else {
			level9object.enabled = false;
		}

		if (control10 == 1) {
			kilit10.SetActive(false);
		} else {
			level10object.enabled = false;
		}
	}

	//Level Come in this below function
	void calbekle() {
		GetComponent<AudioSource>().PlayOneShot (click);
		GoogleMobileAdsImplement.Instance.ShowUnityAds ();

		Application.LoadLevel ("GamePlay");

	}

	void OnGUI(){
		if (goster) {
			// StretchToFill scales the texture to the screen's aspect ratio rather than cropping
			// it.
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), loadingTexture, ScaleMode.StretchToFill);
		}
	}

	public void Level1() {
		// Does nothing unless ScrollerMovement.Instance.isPlay is true. Each LevelN method stores
		// N − 1 as levelIndex, so Level10 stores 9.
		if (ScrollerMovement.Instance.isPlay) {
			goster = true;
			levelIndex = 0;
			Debug.Log (levelIndex);
			calbekle ();
		}
	}

	public void Level2() {
		if (ScrollerMovement.Instance.isPlay) {
			goster = true;
			levelIndex = 1;
			Debug.Log (levelIndex);
			calbekle ();
		}
	}

	public void Level3() {
		if (ScrollerMovement.Instance.isPlay) {
			goster = true;
			levelIndex = 2;
			Debug.Log (levelIndex);
			calbekle ();
		}
	}

	public void Level4() {
		if (ScrollerMovement.Instance.isPlay) {
			goster = true;
			levelIndex = 3;
			Debug.Log (levelIndex);
			calbekle ();
		}
	}

	public void Level5() {
		if (ScrollerMovement.Instance.isPlay) {
			goster = true;
			levelIndex = 4;
			Debug.Log (levelIndex);
			calbekle ();
		}
	}

	public void Level6() {
		if (ScrollerMovement.Instance.isPlay) {
			goster = true;
			levelIndex = 5;
			Debug.Log (levelIndex);
			calbekle ();
		}
	}

	public void Level7() {
		if (ScrollerMovement.Instance.isPlay) {
			goster = true;
			levelIndex = 6;
			Debug.Log (levelIndex);
			calbekle ();
		}
	}

	public void Level8() {
		if (ScrollerMovement.Instance.isPlay) {
			goster = true;
			levelIndex = 7;
			Debug.Log (levelIndex);
			calbekle ();
		}
	}

	public void Level9() {
		if (ScrollerMovement.Instance.isPlay) {
			goster = true;
			levelIndex = 8;
			Debug.Log (levelIndex);
			calbekle ();
		}
	}

	public void Level10() {
		if (ScrollerMovement.Instance.isPlay) {
			goster = true;
			levelIndex = 9;
			Debug.Log (levelIndex);
			calbekle ();
		}
	}

}
