/*
 * Sets the PlayerPrefs integers sahne2 through sahne10 to 0 whenever this component starts; Update
 * does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playerprefs : MonoBehaviour {
   

    void Start() {


        // No sahne1 key is written, so any value stored under it is kept.
        PlayerPrefs.SetInt("sahne2", 0);
        PlayerPrefs.SetInt("sahne3", 0);
        PlayerPrefs.SetInt("sahne4", 0);
        PlayerPrefs.SetInt("sahne5", 0);
        PlayerPrefs.SetInt("sahne6", 0);
        PlayerPrefs.SetInt("sahne7", 0);
        PlayerPrefs.SetInt("sahne8", 0);
        PlayerPrefs.SetInt("sahne9", 0);
        PlayerPrefs.SetInt("sahne10", 0);


        
    }

    // Update is called once per frame
    void Update() {
       
        
    }
}
