/*
 * Applies the "sound" preference to the attached AudioSource: "True" plays it, any other value
 * stops it, and a missing key leaves it alone. The preference is applied in Awake, while
 * instance_s is set only in Start.
 */
using UnityEngine;

public class SelectedMusic : MonoBehaviour {
	private AudioSource Sele_bg;
	public static SelectedMusic instance_s;

	void Awake(){
		Sele_bg = gameObject.audio;
		SetSound ();
	}
	// Use this for initialization
	void Start () {
		instance_s = this;
	}

	void SetSound(){
		if (PlayerPrefs.HasKey ("sound")) {
			if(PlayerPrefs.GetString ("sound") == "True"){
				SeleBg_sound ();
			}else{
				SeleBg_sound_STOP ();
			}
		}
	}

	public void SeleBg_sound(){	
		if (PlayerPrefs.GetString ("sound") == "False") {
			return;
		}
		if (Sele_bg.isPlaying) {
			return;
		}
		Sele_bg.volume = 1.0f;
		Sele_bg.Play ();
	}

	public void SeleBg_sound_STOP(){
		if(Sele_bg.isPlaying){
			Sele_bg.Stop ();
		}
	}
}
