/*
 * Ends the run when this object hits an object named "engel": it shows the background panel, hides
 * the controls and restart button, then opens GameController's game-over screen.
 */
using UnityEngine;

public class gameOver : MonoBehaviour {
    // Use this for initialization
    void Start () {

        // Logs the stored "AdsCounter", which is 0 if it was never set.
        Debug.Log(PlayerPrefs.GetInt("AdsCounter"));

    }

    // Update is called once per frame
    void Update () {
		
	}

    private void OnCollisionEnter(Collision c)
    {
        if (c.gameObject.name == "engel")
        {
            InGameUiManager.instance.Bg.SetActive(true);
            InGameUiManager.instance.PedalAcc.SetActive(false);
            InGameUiManager.instance.PedalBrake.SetActive(false);
            InGameUiManager.instance.gear.SetActive(false);
            InGameUiManager.instance.stearing.SetActive(false);
            InGameUiManager.instance.Restart.SetActive(false);
            GameController.instance.GameOverScreen();
        }
    }
}
