/*
 * Builds the gameplay scene from the menu choices and decides when game-over ads play. Awake
 * instantiates the car prefab at GUIManager.carIndex and the track and terrain prefabs at
 * LevelSelect.levelIndex, both static values set in earlier scenes.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	// Use this for initialization
	public GameObject [] playerCars;
	public GameObject playerObj;

	public static GameController  instance;
	public GameObject [] levelTrack;
	public GameObject levelObj;

	public GameObject[] levelTerrain;
	public GameObject terrainObj;
	public GameObject GameOverPopUp;
	void Awake() {
		instance = this;
		playerObj = Instantiate(playerCars[GUIManager.carIndex]) as GameObject;


		levelObj = Instantiate(levelTrack[LevelSelect.levelIndex])as GameObject;

		terrainObj = Instantiate (levelTerrain[LevelSelect.levelIndex])as GameObject;
	}

	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
		// A stored isPause of "true" acts as a one-shot request: it is cleared before the ad is
		// asked for, so one request gives one ad.
		if (PlayerPrefs.GetString ("isPause") == "true") {
			PlayerPrefs.SetString("isPause","false");
			GoogleMobileAdsImplement.Instance.ShowUnityAds();
		}

	}
	public void GameOverScreen(){
		Debug.Log ("GameOverScreen");
		GameOverPopUp.SetActive (true);
		PlayerPrefs.SetInt ("AdsCounter", PlayerPrefs.GetInt ("AdsCounter") + 1);
		ShowGameOverAds ();
	}

	/// <summary>
	/// AdsCounter runs in a cycle of six game overs. The 2nd and 4th show an interstitial, and the
	/// 6th resets the count to 0 and shows a Unity ad.
	/// </summary>
	void ShowGameOverAds(){
		if (PlayerPrefs.GetInt ("AdsCounter") == 2) {
			Debug.Log ("AdsCounter is 1");
			GoogleMobileAdsImplement.Instance.ShowInterstitial ();
		} else if (PlayerPrefs.GetInt ("AdsCounter") == 4) {
			Debug.Log ("AdsCounter is 2");
			GoogleMobileAdsImplement.Instance.ShowInterstitial ();
		} else if (PlayerPrefs.GetInt ("AdsCounter") == 6) {
			Debug.Log ("AdsCounter is 3");
			PlayerPrefs.SetInt("AdsCounter",0);
			GoogleMobileAdsImplement.Instance.ShowUnityAds ();
		}
	}





	
}
