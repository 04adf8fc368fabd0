/*
 * Draws restart and pause buttons laid out for a 480x320 screen, and when the sound flag is set,
 * loops the object's own audio from Start. Pause freezes time, shows a popup and stores the paused
 * state in PlayerPrefs.
 */
using UnityEngine;


[System.Serializable]
public class restart : MonoBehaviour {


	public GUIStyle restartstyle;

	public GUIStyle soundStyle;
	public Texture sound;
	public GUIStyle pause;
	public GameObject pausePop_up;
	public Texture soundmute;
	public bool ses = true;

	AudioSource[] allAudioSources;
	public AudioClip arkases;
	public AudioClip motor;

	public virtual void  Awake (){
	
			allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	
	}

	public virtual void Start () 
	{
		if(ses)
		{
			soundStyle.normal.background = (Texture2D)sound;
			audio.loop = true;
			audio.Play();
		}
	}

	public virtual void Update () 
	{
		

	}

	public virtual void OnGUI()
	{

		// Scales the fixed layout to the real screen, so on 960x640 each layout unit becomes two
		// pixels.
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0,0,0), Quaternion.identity, new Vector3 (Screen.width / 480.0f, Screen.height / 320.0f, 1));

		if(GUI.Button(new Rect(10,35,35,40),"",restartstyle)) 
		{
			// Time scale is reset first because it carries over scene loads, so a level reloaded
			// while paused would stay frozen.
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
		}

		if(GUI.Button(new Rect(420,35,35,40),"",pause)) 
		{	
			Time.timeScale = 0;

			pausePop_up.SetActive(true);

			PlayerPrefs.SetString("isPause","true");
		}
	}
}
