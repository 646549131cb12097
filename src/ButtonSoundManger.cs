using UnityEngine;

public class ButtonSoundManger : MonoBehaviour {
	public static ButtonSoundManger instance;

	void Awake () {
		instance = this;
		SetButtonSound();
	}

	// The button-click sound is silent while the "sound" preference is "False".
	public void SetButtonSound () {
		audio.mute = PlayerPrefs.GetString("sound") == "False";
	}
}
