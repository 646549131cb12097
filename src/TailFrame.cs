/*
 * While the player's invincible powerup is on, this shows the renderer and steps its texture
 * offset through totalFrams horizontal frames at about 60 frames per second. Otherwise it hides
 * the renderer.
 */
using UnityEngine;

public class TailFrame : MonoBehaviour
{
	
		int nowFram = 0;
		public int totalFrams = 4;
		float fps = 60f;

		float time = 0.0f; 
	
		// Use this for initialization
		void Start ()
		{

		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Player.powerup_invincible) {
						renderer.enabled = true;
						time += Time.deltaTime;
						if (time >= 1 / fps) {
				
								// With 4 frames, the x offset cycles through 0, 0.25, 0.5 and
								// 0.75.
								renderer.material.SetTextureOffset ("_MainTex", new Vector2 (1f / totalFrams * nowFram, 0));
				
								nowFram++;
								time = 0;
								if (nowFram >= totalFrams)
										nowFram = 0;
						}
				} else
						renderer.enabled = false;
		}
}
