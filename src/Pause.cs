/*
 * Runs a two-second pause sequence. The static Begin strips powerups, disables control, makes the
 * player invincible and freezes coins. Update then calls End once the window passes. End restores
 * shaders, repositions player and police, resets enemies and unfreezes coins, and with no lives
 * left it shows game over and records the score.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	public static bool isEnabled = false;
	public static float startTime;

	void Update(){
		// Begin zeroes Player.time_pause, so the window starts out at exactly 2 seconds.
		if(isEnabled && (Time.time >= startTime + 2d - Player.time_pause)){
			//  计时结束判断是否继续游戏
			End();
		}
	}

	public static void Begin(){
		Sounds.instance.AccSoundStop ();
		if(Player.life <= 0){
			Debug.Log("Gameover!!!!!!!!!!!!!");
			Sounds.instance.DestroySound();
			Adunion4Unity.Instance.showInterstitialAd("gamegift");
		}
		isEnabled = true;
		startTime = Time.time;
		Controller.isControlAble = false;
		// Sharing startTime with colliderTime lets Player.Update end invincibility and isSleep on
		// its own 2-second check, in step with this timer.
		Player.colliderTime = startTime;
		Player.invincible = true;

		// 所有Powerup失效
		Player.ratio = 0;
		Player.powerup_megnet = false;
		Player.powerup_invincible = false;
		Player.powerup_invisible = false;
		// The per-powerup timers go to 0, which makes Player.powerupControl skip their expiry
		// checks; the flags are already cleared above.
		Player.powerupTime = Time.time ;
		Player.powerupTime_xitie = 0;
		Player.powerupTime_jiasu = 0;
		Player.powerupTime_yinshen = 0;
		Player.time_pause_start = 0.0f;
		Player.time_pause = 0.0f;
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Coin");
		// 只要暂停所有停下来, 以至于有些以等待方式移动的金币动画看起来很折眼
		foreach(GameObject coin in gameObjects){
			// Expects every Coin-tagged object to carry a Move component.
			coin.GetComponent<Move>().isSleep = true;
		}

		Player.isSleep = true;
	}

	void End(){
		isEnabled = false;
		GameObject.Find("moto").renderer.material.shader = Shader.Find("Unlit/Texture");
		GameObject.Find("w").renderer.material.shader = Shader.Find("Unlit/Texture");
		GameObject.Find("s").renderer.material.shader = Shader.Find("Unlit/Texture");
		GameObject.Find("qishou").renderer.material.shader = Shader.Find("Unlit/Texture");
		// The player returns to x 1, the same x resetGame uses, and the police are placed 100
		// units behind it at height 3.
		GameObject.Find("Player").transform.position = new Vector3(1,GameObject.Find("Player").transform.position.y,GameObject.Find("Player").transform.position.z);
		GameObject.Find("Police").transform.position = new Vector3(GameObject.Find("Player").transform.position.x,3,GameObject.Find("Player").transform.position.z - 100);
		EnemyManager.reset ();
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Coin");
		foreach(GameObject coin in gameObjects){
			coin.GetComponent<Move>().isSleep = false;
		}

		//send gameover
		if(Player.life <= 0){
			Debug.Log("Gameover");
			MainGameUI.instance.gameOver();
			//判断是否战胜了记录
			Sounds.instance.StopAllSound();
			GameConfig.checkTop((int)Player.getCurScore());
		}
	}
}
