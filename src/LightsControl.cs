/*
 * Draws an on-screen button that toggles the light tagged "light" between a range of 50 and 15,
 * and swaps the button's background between the ileri and geri textures.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightsControl : MonoBehaviour {

	// Use this for initialization
	public Texture2D ileri;
	public Texture2D geri;
	public GUIStyle vitesstyle;
	private bool lightNormal;
	public Light lightRange;
	void Start () {
		if (!lightNormal) {
			vitesstyle.normal.background = geri;
			
		}
lightRange = GameObject.FindGameObjectWithTag("light").GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI() {
		// Maps a 480 by 320 layout onto the real screen. On a 960 by 640 screen, the button at
		// (10, 120) and 50 wide draws at (20, 240) and 100 wide.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, 
		                           new Vector3(Screen.width / 480.0f, Screen.height / 320.0f, 1.0f));
		
		if (GUI.Button(new Rect(10, 120,50,50 ), string.Empty, vitesstyle)) {
			if (!lightNormal)
			{
				lightNormal=true;
				vitesstyle.normal.background = ileri;
				lightRange.range = 50;
			}
			else{
				lightNormal=false;
				vitesstyle.normal.background = geri;
				lightRange.range = 15;
			}
		}
	}
}
