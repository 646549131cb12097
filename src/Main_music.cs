/*
 * Plays or stops the attached AudioSource's background music according to the "sound" preference
 * string. Awake caches the source and publishes the static instance, and Start applies the stored
 * setting through SetSound.
 */
using UnityEngine;

public class Main_music : MonoBehaviour {
	private AudioSource Main_bg;
	public static Main_music instance_m;
	void Awake(){
		Main_bg = gameObject.audio;
		instance_m = this;
		Debug.Log ("main_music======" + PlayerPrefs.GetString ("sound"));
	}
	// Use this for initialization
	void Start () {
		SetSound ();
	}
	public void SetSound(){
		// With no "sound" key stored, neither branch runs, so the source keeps whatever state it
		// already had.
		if (PlayerPrefs.HasKey ("sound")) {
			// play the main_bg music
			if(PlayerPrefs.GetString ("sound") == "True"){
				MainBg_sound ();
			}else{
				MainBg_sound_STOP ();
			}		
		}
	}
	public void MainBg_sound(){	
		if (PlayerPrefs.GetString ("sound") == "False") {
						return;
				}
		if (Main_bg.isPlaying) {
						return;
				}
		Main_bg.volume = 1.0f;
		Main_bg.Play ();
	}
	public void MainBg_sound_STOP(){
		print ("main_stop");
		print (Main_bg.isPlaying);
		if (Main_bg.isPlaying) {
			Main_bg.Stop ();
		}
	}
}
