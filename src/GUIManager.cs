/*
 * Drives the main menu: it switches among the main, store and options panels, slides a car
 * showcase between five resting x positions 1300 units apart, and lets the player buy the second
 * to fifth cars with coins kept in PlayerPrefs. The next and previous handlers only set a target;
 * Update moves the showcase toward it each frame and then derives the car in view from the
 * showcase's current x. The Car2–Car5 flags set there decide what OnYes buys. The static carIndex
 * carries the chosen car into the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour {
	public GameObject MainScreen;
	public GameObject StoreScreen;
	public GameObject OptionScreen;
	public GameObject [] carMeshObjs;
	/// <summary>
	/// Zero-based slot of the car in view (0 to 4). It is static so it outlives the scene load, and
	/// GameController uses it to pick the matching entry of its playerCars array.
	/// </summary>
	public static int carIndex = 0;
	private Vector3 target;
	public GameObject carShowCase;
	/// <summary>
	/// Maximum distance moved per frame, not per second. A 1300-unit slide takes nine frames: eight
	/// steps of 150 reach 1200, and the ninth covers the last 100.
	/// </summary>
	float speed = 150f;
	/// <summary>
	/// Spacing between car slots, so slot n rests at x = n * 1300 and the fifth at 5200. The
	/// thresholds in the position checks and both navigation methods assume this value.
	/// </summary>
	float offSet = 1300f;
	private bool movetoWards;
	public GameObject next;
	public GameObject previous;
	public GameObject CoinsText;
	public GameObject levelText;
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject music_On;
	public GameObject music_Off;
	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject Lock5;
	public GameObject PlayButton;
	public GameObject ConfirmationPopUP;
	public GameObject NotEnoughCoinsPopUP;
	/// <summary>
	/// At most one of these is true, and they are set each frame from the showcase position. All
	/// false means the first car is in view, and OnYes then buys nothing.
	/// </summary>
	bool Car2;
	bool Car3;
	bool Car4;
	bool Car5;

	// Use this for initialization
	void Start () {
		MainScreen.SetActive(true);
		StoreScreen.SetActive(false);
		OptionScreen.SetActive(false);
		// Keeps the designed y and z but forces x to 0, so on every load the showcase returns to
		// the first car and carIndex is reset to match.
		target = new Vector3 (0,carShowCase.transform.localPosition.y,carShowCase.transform.localPosition.z);
		carIndex = 0;
		Debug.Log (target);
		Debug.Log (carShowCase.transform.localPosition);
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run stores Level as 1 and the
		// level text never shows 0.
		if(PlayerPrefs.GetInt("Level")==0){
			PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// MoveTowards returns the target itself once it is within one step, so x settles exactly
		// on a slot value. The exact equality tests in showNextcar and showPreviouscar depend on
		// that.
		carShowCase.transform.localPosition = Vector3.MoveTowards (carShowCase.transform.localPosition, target, speed);
		BackwardandforwardButton ();
		checkIfCarUnlockOrNot ();
	}
	/// <summary>
	/// Classifies x by ranges rather than exact slots, so while sliding, the slot to the right
	/// wins: x = 150 already counts as the second car, and x = 1450 as the third. The play button
	/// is greyed and its Button disabled while that car's key is not 1.
	/// </summary>
	void checkIfCarUnlockOrNot(){
		if (carShowCase.transform.localPosition.x == 0) {
			Car2 = false;
			Car3 = false;
			Car4 = false;
			Car5 = false;
			if (PlayerPrefs.GetInt ("Car1") == 0) {
				PlayButton.SetActive(true);
				PlayButton.GetComponent<Button>().enabled = true;
				PlayButton.GetComponent<Image>().color = Color.white;
			}
		} else if (carShowCase.transform.localPosition.x <= 1300) {
			Car2 = true;
			Car3 = false;
			Car4 = false;
			Car5 = false;
			if (PlayerPrefs.GetInt ("Car2") == 1) {
				PlayButton.SetActive(true);
				Lock2.SetActive(false);
				PlayButton.GetComponent<Button>().enabled = true;
				PlayButton.GetComponent<Image>().color = Color.white;
			}
			else{
				Lock2.SetActive(true);
				PlayButton.GetComponent<Button>().enabled = false;
				PlayButton.GetComponent<Image>().color = Color.gray;
			}
		} else if (carShowCase.transform.localPosition.x <= 2600) {
			Car2 = false;
			Car3 = true;
			Car4 = false;
			Car5 = false;
			if (PlayerPrefs.GetInt ("Car3") == 1) {
				PlayButton.SetActive(true);
				Lock3.SetActive(false);
				PlayButton.GetComponent<Button>().enabled = true;
				PlayButton.GetComponent<Image>().color = Color.white;
			}
			else{
				Lock3.SetActive(true);
				PlayButton.GetComponent<Button>().enabled = false;
				PlayButton.GetComponent<Image>().color = Color.gray;
			}
		} else if (carShowCase.transform.localPosition.x <= 3900) {
			Car2 = false;
			Car3 = false;
			Car4 = true;
			Car5 = false;
			if (PlayerPrefs.GetInt ("Car4") == 1) {
				PlayButton.SetActive(true);
				Lock4.SetActive(false);
				PlayButton.GetComponent<Button>().enabled = true;
				PlayButton.GetComponent<Image>().color = Color.white;
			}
			else{
				Lock4.SetActive(true);
				PlayButton.GetComponent<Button>().enabled = false;
				PlayButton.GetComponent<Image>().color = Color.gray;
			}
		} else if (carShowCase.transform.localPosition.x <= 5200) {
			Car2 = false;
			Car3 = false;
			Car4 = false;
			Car5 = true;
			if (PlayerPrefs.GetInt ("Car5") == 1) {
				PlayButton.SetActive(true);
				Lock5.SetActive(false);
				PlayButton.GetComponent<Button>().enabled = true;
				PlayButton.GetComponent<Image>().color = Color.white;
			}
			else{
				Lock5.SetActive(true);
				PlayButton.GetComponent<Button>().enabled = false;
				PlayButton.GetComponent<Image>().color = Color.gray;
			}
		}
	}
	/// <summary>
	/// Hides next at or beyond the last slot (5200) and previous at or before the first (0);
	/// between them both stay visible.
	/// </summary>
	void BackwardandforwardButton(){
		if (carShowCase.transform.localPosition.x >= 5200) {
			next.SetActive(false);
		} else {
			next.SetActive(true);

		}
		if (carShowCase.transform.localPosition.x <= 0) {
			previous.SetActive(false);
		} else {
			previous.SetActive(true);
		}
	}

	public void showStoreScreen(){
		StoreScreen.SetActive(true);
		MainScreen.SetActive(false);
	}
	public void showMainScreen(){
		MainScreen.SetActive(true);
		StoreScreen.SetActive(false);
		OptionScreen.SetActive(false);
	}
	public void showOptionScreen(){
		OptionScreen.SetActive(true);
		MainScreen.SetActive(false);
	}
	public void Rateus(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app");
	}
	// will open the level menu
	public void StartGame(){
		Application.LoadLevel ("levelMenu");
	}
	// will go back to main screen
	public void GoBackOption(){
		OptionScreen.SetActive(false);
		MainScreen.SetActive(true);
	}
	// will go back
	public void GoBackStore(){
		StoreScreen.SetActive(false);
		MainScreen.SetActive(true);
	}
	// will show next car
	public void showNextcar(){
		// Acts only when the showcase rests exactly on slots 0 to 3. Presses while it is still
		// sliding, or on the last slot, are ignored, so carIndex stays in step with the position.
		// Example: at x = 2600, carIndex goes from 2 to 3 and the target becomes 3900.
		if(carShowCase.transform.localPosition.x==0){
			carIndex++;
			Debug.Log(carIndex);
			target = new Vector3 (carShowCase.transform.localPosition.x + offSet,carShowCase.transform.localPosition.y,carShowCase.transform.localPosition.z);
		}
		else if(carShowCase.transform.localPosition.x==1300){
			carIndex++;
			Debug.Log(carIndex);
			target = new Vector3 (carShowCase.transform.localPosition.x + offSet,carShowCase.transform.localPosition.y,carShowCase.transform.localPosition.z);
		}
		else if(carShowCase.transform.localPosition.x==2600){
			carIndex++;
			Debug.Log(carIndex);
			target = new Vector3 (carShowCase.transform.localPosition.x + offSet,carShowCase.transform.localPosition.y,carShowCase.transform.localPosition.z);
		}
		else if(carShowCase.transform.localPosition.x==3900){
			carIndex++;
			Debug.Log(carIndex);
			target = new Vector3 (carShowCase.transform.localPosition.x + offSet,carShowCase.transform.localPosition.y,carShowCase.transform.localPosition.z);
		}
	}
	// will show previous car
	public void showPreviouscar(){
		// Mirror of showNextcar for slots 1 to 4. At x = 0 nothing matches, so carIndex does not
		// drop below 0 here.
		if(carShowCase.transform.localPosition.x==1300){
			carIndex--;
			Debug.Log(carIndex);
			target = new Vector3 (carShowCase.transform.localPosition.x - offSet,carShowCase.transform.localPosition.y,carShowCase.transform.localPosition.z);
		}
		else if(carShowCase.transform.localPosition.x==2600){
			carIndex--;
			Debug.Log(carIndex);
			target = new Vector3 (carShowCase.transform.localPosition.x - offSet,carShowCase.transform.localPosition.y,carShowCase.transform.localPosition.z);
		}
		else if(carShowCase.transform.localPosition.x==3900){
			carIndex--;
			Debug.Log(carIndex);
			target = new Vector3 (carShowCase.transform.localPosition.x - offSet,carShowCase.transform.localPosition.y,carShowCase.transform.localPosition.z);
		}
		else if(carShowCase.transform.localPosition.x==5200){
			carIndex--;
			Debug.Log(carIndex);
			target = new Vector3 (carShowCase.transform.localPosition.x - offSet,carShowCase.transform.localPosition.y,carShowCase.transform.localPosition.z);
		}
	}

	public void showVideoAd(){
		GoogleMobileAdsImplement.Instance.ShowUnityAds ();
	}

	public void restart(){
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void mainMenu(){
		// Restores normal time so the loaded scene does not start slowed or stopped by an earlier
		// change to timeScale.
		Time.timeScale = 1;
		Application.LoadLevel("mainMenu");
	}
	
	public void selectlevel(){
		Time.timeScale = 1;
		Application.LoadLevel("levelmenu");
	}
	
	public void quit(){
		Application.Quit();
	}
	public void Resume(){
		Time.timeScale = 1;
	}
	void OnGUI(){
		// OnGUI can run several times per frame, and each call rereads the stored coin and level
		// counts, so a purchase shows at once.
		CoinsText.GetComponent<Text> ().text = "" + PlayerPrefs.GetInt ("Coins");
		levelText.GetComponent<Text> ().text = "" + PlayerPrefs.GetInt ("Level");
	}

	public void musicOn(){
		music_Off.SetActive (true);
		music_On.SetActive (false);
	}

	public void musicOff(){
		music_Off.SetActive (false);
		music_On.SetActive (true);
	}
	public void sound_On(){
		soundOff.SetActive (true);
		soundOn.SetActive (false);
	}
	public void sound_Off(){
		soundOff.SetActive (false);
		soundOn.SetActive (true);
	}

	public void unlockCar(){
		ConfirmationPopUP.SetActive (true);
		StoreScreen.SetActive (false);
	}

	/// <summary>
	/// Buys the car chosen by the Car2–Car5 flags for 1000, 3000, 5000 or 10000 coins. Example:
	/// with 3500 coins and the third car in view, Coins becomes 500 and Car3 becomes 1, and the
	/// next Update hides Lock3 and enables play. If coins are short, nothing is saved and the
	/// not-enough-coins pop-up replaces the confirmation.
	/// </summary>
	public void OnYes(){
		Debug.Log ("yesyesyes");

		if (Car2) {

			if(PlayerPrefs.GetInt("Coins") >= 1000){
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 1000);
				PlayerPrefs.SetInt("Car2",1);
				ConfirmationPopUP.SetActive (false);
			

		}
			else{

				ConfirmationPopUP.SetActive (false);
				NotEnoughCoinsPopUP.SetActive(true);
			}

		
		} else if (Car3) {
			if(PlayerPrefs.GetInt("Coins") >= 3000){
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 3000);
				PlayerPrefs.SetInt("Car3",1);
				
				ConfirmationPopUP.SetActive (false);
			}
			else{
				ConfirmationPopUP.SetActive (false);
				NotEnoughCoinsPopUP.SetActive(true);
			}

		
		} else if (Car4) {
			if(PlayerPrefs.GetInt("Coins") >= 5000){
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 5000);
				PlayerPrefs.SetInt("Car4",1);
				
				ConfirmationPopUP.SetActive (false);
			}
			else{
				ConfirmationPopUP.SetActive (false);
				NotEnoughCoinsPopUP.SetActive(true);
			}

		
		} else if (Car5) {
			if(PlayerPrefs.GetInt("Coins") >= 10000){
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 10000);
				PlayerPrefs.SetInt("Car5",1);
				
				ConfirmationPopUP.SetActive (false);
			}
			else{
				ConfirmationPopUP.SetActive (false);
				NotEnoughCoinsPopUP.SetActive(true);
			}
		
		}


	}

	public void OnNo(){
		ConfirmationPopUP.SetActive (false);
		StoreScreen.SetActive (true);
	}

	public void popUpBack(){
		NotEnoughCoinsPopUP.SetActive (false);
		StoreScreen.SetActive (true);
		ConfirmationPopUP.SetActive (false);
	}
}
