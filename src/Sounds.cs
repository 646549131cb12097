/*
 * Plays and stops game sound effects through one shared instance that is set in Awake. Start looks
 * up AudioSources by path under a /Sounds root object, so the play and stop calls only work after
 * Start has run. Each play call first checks the stored "sound" preference. Most sounds are also
 * skipped while they are already playing, so repeated calls do not restart them.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
		public static Sounds instance;
		public static bool isSoundPlay = true;
		AudioSource _run;
		AudioSource _acc;
		AudioSource _police;
		AudioClip _coin;
		AudioSource _destroy;
		AudioSource _321ready;
	
		/// <summary>
		/// Awake runs before any Start, so other scripts can reach instance from their own Start.
		/// </summary>
		void Awake ()
		{
				instance = this;
		}

		// Use this for initialization
		void Start ()
		{
				_run = GameObject.Find ("/Sounds/defaultRun").audio;
				_acc = GameObject.Find ("/Sounds/acc").audio;
				_police = GameObject.Find ("/Sounds/police").audio;
				// Only the coin clip is kept. GetCoinSound plays it as a one-shot on this object's
				// own AudioSource, so overlapping pickups do not cut each other off.
				_coin = GameObject.Find ("/Sounds/coinSound").audio.clip;
				_destroy = GameObject.Find ("/Sounds/destroySound").audio;
				_321ready = GameObject.Find ("/Sounds/321ready").audio;
		}

		/// <summary>
		/// The coin sound is not stopped here, because it plays as a one-shot through this object's
		/// source.
		/// </summary>
		public void StopAllSound ()
		{
				RunSoundStop ();
				AccSoundStop ();
				PoliceSoundPause ();
				DestroySoundStop ();
				Ready321SoundStop ();
		}

		public void RunSound ()
		{
				// A missing "sound" key returns an empty string, so sound is on unless the
				// preference holds exactly "False".
				if (PlayerPrefs.GetString ("sound") != "False") {
						if (_run.isPlaying) {
								return;
						}
						_run.Play ();
				}
		}
	
		public void RunSoundStop ()
		{
				if (_run.isPlaying) {
						_run.Stop ();
				}
		}

		public void PoliceSound ()
		{
				if (PlayerPrefs.GetString ("sound") != "False") {
						if (_police.isPlaying) {
								return;
						}
						_police.Play ();
				}
		}
	
		public void PoliceSoundPause ()
		{
				if (_police.isPlaying) {
						_police.Stop ();
				}
		}
	
		public void AccSound ()
		{
				if (PlayerPrefs.GetString ("sound") != "False") {
						if (_acc.isPlaying) {
								return;
						}
						_acc.volume = 0.5f;
						_acc.Play ();
				}
		}

		public void AccSoundStop ()
		{
				if (_acc.isPlaying) {
						_acc.Stop ();
				}
		}
	
		public void GetCoinSound ()
		{
				if (PlayerPrefs.GetString ("sound") != "False") {
						audio.PlayOneShot (_coin, 1);
				}
		}
	
		public void DestroySound ()
		{
				if (PlayerPrefs.GetString ("sound") != "False" && !_destroy.isPlaying) {
						_destroy.Play ();
				}
		}

		public void DestroySoundStop ()
		{
				if (_destroy.isPlaying) {
						_destroy.Stop ();
				}
		}

		public void Ready321Sound ()
		{
				if (PlayerPrefs.GetString ("sound") != "False" && !_321ready.isPlaying) {
						_321ready.Play ();
				}
		}

		public void Ready321SoundStop ()
		{
				if (_321ready.isPlaying) {
						_321ready.Stop ();
				}
		}
}
