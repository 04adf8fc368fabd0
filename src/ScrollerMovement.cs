using UnityEngine;

/// <summary>
/// The level menu's scroller. LevelSelect starts a level only while isPlay is set.
/// </summary>
public class ScrollerMovement : MonoBehaviour {
	public static ScrollerMovement Instance;
	public bool isPlay = true;

	void Awake () {
		Instance = this;
	}
}
