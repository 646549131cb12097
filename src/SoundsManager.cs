/*
 * Plays and stops game sound effects through a static instance set in Awake, using AudioSources
 * assigned in the inspector. Each play method returns early when the static isSoundPlay flag is
 * false. Most also return if their source is already playing, so calling them every frame keeps a
 * single playback going.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
		public AudioSource police, getCoin, Acc,Stop, Ready_321, Run, Destory_music;
		public static SoundsManager instance;
		public static bool isSoundPlay=true;

		void Awake ()
		{
				instance = this;
		}
		

		public void All_Stop ()
		{
				PoliceSounds_STOP ();
				AccSounds_STOP ();
				Ready_321_Sound_STOP ();
				Run_Sound_STOP ();
				Destory_sound_STOP ();
		}

		public void PoliceSounds ()
		{
				if (!isSoundPlay)
						return;
				if (police.isPlaying)
						return;
				police.volume = 1;
				police.Play ();
		}

		public void PoliceSounds_STOP ()
		{
				if (police.isPlaying)
						police.Stop ();
		}

		/// <summary>
		/// The coin sound has no is-playing check, so each call restarts it from the beginning.
		/// </summary>
		public void getCoinSounds ()
		{
				if (!isSoundPlay)
						return;
				getCoin.volume = 1;
				getCoin.Play ();
		}

		public void AccSounds ()
		{
				if (!isSoundPlay)
						return;
				if (Acc.isPlaying)
						return;

				// Acc and Run play at half volume, while police, coin, countdown and destroy play
				// at full volume.
				Acc.volume = 0.5f;
				Acc.Play ();
		}

		public void AccSounds_STOP ()
		{
				if (Acc.isPlaying)
						Acc.Stop ();

		}

		public void Ready_321_Sound ()
		{
				if (!isSoundPlay)
						return;
				if (Ready_321.isPlaying)
						return;
		
				Ready_321.volume = 1;
				Ready_321.Play ();
		}

		public void Ready_321_Sound_STOP ()
		{
				if (Ready_321.isPlaying)
						Ready_321.Stop ();
		}
		
		public void Run_Sound ()
		{
				if (!isSoundPlay)
						return;
				if (Run.isPlaying)
						return;
		
				Run.volume = 0.5f;
				Run.Play ();
		}

		public void Run_Sound_STOP ()
		{
				if (Run.isPlaying)
						Run.Stop ();
		}

		public void Destory_sound ()
		{
				if (!isSoundPlay)
						return;
				if (Destory_music.isPlaying)
						return;
		
				Destory_music.volume = 1;
				Destory_music.Play ();
		 
		}

		public void Destory_sound_STOP ()
		{
				if (Destory_music.isPlaying)
						Destory_music.Stop ();
		}
	
	

}
