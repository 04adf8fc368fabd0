/*
 * Runs the in-race interface: Awake sets which panels start hidden or shown, and the finish and
 * next handlers pick the result screen and the level-unlock pop-up from flags on
 * finishScript.instance. BuyforCoins spends coins to unlock later levels by writing sahne keys to
 * PlayerPrefs, which LevelSelect reads to open its level buttons. Leaving the scene through
 * mainmenu, next, ok or restart also asks for an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameUiManager : MonoBehaviour {
	// Use this for initialization
	public GameObject pausePop_up1;
	public GameObject FinishedScreenA;
	public GameObject FinishedScreenB;
	public GameObject Level_txt;
	public GameObject CoinsEarned_txt;
	public GameObject CoinsEarnedB_txt;
	public GameObject LevelunlockPopUp;
	public GameObject messagePopup;
	public GameObject PedalAcc;
	public GameObject PedalBrake;
	public GameObject gear;
	public GameObject stearing;
	public GameObject Restart;
	public GameObject Bg;
	/// <summary>
	/// Static handle set in Awake so other scripts can reach this manager; it holds whichever
	/// instance woke last.
	/// </summary>
	public static InGameUiManager instance;
	
	void Awake() {
		instance = this;
		pausePop_up1.SetActive (false);
		FinishedScreenA.SetActive(false);
		FinishedScreenB.SetActive(false);
		LevelunlockPopUp.SetActive(false);
		messagePopup.SetActive (false);
		gear.SetActive (true);
		stearing.SetActive (true);
		Restart.SetActive (true);
		Bg.SetActive (false);
	}
	
	void Start () {
		Debug.Log (PlayerPrefs.GetInt("Level"));
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void LevelFinishedScreen(){
		// The A and B flags are checked separately, so both screens, one, or neither can end up
		// shown.
		if (finishScript.instance.isFinishA) {
			Debug.Log ("finishatrue");
			FinishedScreenA.SetActive(true);
		} else {
			Debug.Log ("finishafalse");
			FinishedScreenA.SetActive(false);
		}
		if (finishScript.instance.isFinishB) {
			Debug.Log ("finishBtrue");
			FinishedScreenB.SetActive(true);
		} else {
			Debug.Log ("finishBfalse");
			FinishedScreenB.SetActive(false);
		}
	}
	

	public void Resume(){
		pausePop_up1.SetActive (false);
		Time.timeScale = 1;
	}
	void OnGUI(){
		Level_txt.GetComponent<Text> ().text = "" + PlayerPrefs.GetInt ("Level");
		// Both finish screens show the same coin count, taken from finishScript.
		CoinsEarned_txt.GetComponent<Text>().text = "" + finishScript.instance.Coins;
		CoinsEarnedB_txt.GetComponent<Text>().text = "" + finishScript.instance.Coins;
	}
	public void mainmenu(){
	
		GoogleMobileAdsImplement.Instance.ShowInterstitial ();
		Time.timeScale = 1;
		Application.LoadLevel("mainMenu");
	}
	public void next(){
		// When isFinishC is set, advancing is replaced by the offer to buy a level, shown in place
		// of the first finish screen.
		if (finishScript.instance.isFinishC) {
			FinishedScreenA.SetActive(false);
			LevelunlockPopUp.SetActive(true);
		}
else{
			GoogleMobileAdsImplement.Instance.ShowInterstitial ();
			Application.LoadLevel("levelMenu");
		}

	}

	/// <summary>
	/// The first true flag among level5 to level10 sets the price: 1000, 3000, 5000, 7000, 10000 or
	/// 12000 coins. Example: with 6000 coins and level7 set, sahne7 becomes 1, 1000 coins remain
	/// and the level menu loads. With too few coins nothing is stored, and messagePopup replaces
	/// the unlock pop-up.
	/// </summary>
	public void BuyforCoins(){
		if (finishScript.instance.level5) {
			if (PlayerPrefs.GetInt ("Coins") >= 1000) {
				PlayerPrefs.SetInt ("sahne5", 1);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 1000);	
				Application.LoadLevel("levelMenu");
			} else {
				LevelunlockPopUp.SetActive(false);
				messagePopup.SetActive(true);
			}
		} 
		else if (finishScript.instance.level6) {

			if (PlayerPrefs.GetInt ("Coins") >= 3000) {
				PlayerPrefs.SetInt ("sahne6", 1);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 3000);	
				Application.LoadLevel("levelMenu");
			} else {
				LevelunlockPopUp.SetActive(false);
				messagePopup.SetActive(true);
			}
		
	}
		
		else if (finishScript.instance.level7) {
			if (PlayerPrefs.GetInt("Coins") >= 5000) {
				PlayerPrefs.SetInt ("sahne7", 1);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 5000);	
				Application.LoadLevel("levelMenu");
			} else {
				LevelunlockPopUp.SetActive(false);
				messagePopup.SetActive(true);
			}
		
	}
		
		else if (finishScript.instance.level8) {
			if (PlayerPrefs.GetInt("Coins") >= 7000) {
				PlayerPrefs.SetInt ("sahne8", 1);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 7000);	
				Application.LoadLevel("levelMenu");
			} else {
				LevelunlockPopUp.SetActive(false);
				messagePopup.SetActive(true);
			}
		}

		else if (finishScript.instance.level9) {
			if (PlayerPrefs.GetInt("Coins") >= 10000) {
				PlayerPrefs.SetInt ("sahne9", 1);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 10000);
				Application.LoadLevel("levelMenu");
			} else {
				LevelunlockPopUp.SetActive(false);
				messagePopup.SetActive(true);
			}
		}
		
		else if (finishScript.instance.level10) {
			if (PlayerPrefs.GetInt("Coins") >= 12000) {
				PlayerPrefs.SetInt ("sahne10", 1);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 12000);
				Application.LoadLevel("levelMenu");
			} else {
				LevelunlockPopUp.SetActive(false);
				messagePopup.SetActive(true);
			}
		}
		
	}

	public void UnityAds(){
		Debug.Log ("unityad here");
	}
	public void Quit(){
		Application.Quit ();
	}

	public void ok(){
	
		Application.LoadLevel ("levelMenu");
		GoogleMobileAdsImplement.Instance.ShowInterstitial ();
	}

	public void restart(){
		// Time scale is reset before the reload so the reloaded scene does not start slowed or
		// stopped.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
		GoogleMobileAdsImplement.Instance.ShowInterstitial ();
	}
}
