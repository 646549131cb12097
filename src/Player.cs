/*
 * Keeps the run's shared state in static fields that other scripts read: speed ratio, score parts,
 * lives, invincibility and powerup flags and timers. Start records the instance and runs
 * initPlayer, which keeps only the selected car and then calls resetGame to reset road, enemies,
 * coins and items. During normal play, Update advances ratio, distance and time and drives the
 * blinking effects; powerupControl expires powerups in every state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player : MonoBehaviour
{
	public int CarNum = 6;
	public static int life = 3;
	/// <summary>
	/// Indexed by the car data's maxSpeed string parsed as an int, so that value must be 0 to 4.
	/// </summary>
	public static float[] speedArr = new float[] {1, 1.6f, 2.2f, 2.8f, 3.4f};
	public static float maxSpeed = 1; //max  speed
	public static int aSpeed = 1;
	public static int control = 1;
	public static int coins = 0;
	public static int items = 0;
	/// <summary>
	/// Grows toward 1 in updateRateByTime; getRatio caps the value other scripts read at maxSpeed.
	/// </summary>
	public static float ratio = 0.1f; // run ratio
	public static int gameState = Constant.State_Normal; // game state
	public static bool isSleep = false;
	
	public static float gameTime = 0f;
	public static bool isAcc = false;
	private static bool isActive = true;
	
	private static GameObject selectedCar;
	public static GameObject jeep;
	public static bool isTransform = false;
	
	// 距离
	public static float distance = 0;
	
	//  计分
	public static int curScore = 0;
	public static int highScore = 0;
	
	
	// 游戏时长统计
	public static float time = 0.0f;
	public static bool GameOver = false;
	
	// 碰撞金币撞墙无敌状态
	public static bool invincible = false;
	public static float colliderTime = 0.0f;
	
	// 道具特效统计
	public static bool powerup_invincible = false;
	public static bool powerup_megnet = false;
	public static bool powerup_invisible = false;
	public static bool powerup_bianshen = false;
	public static bool powerup_transf = false;
	public static float powerupTime = 0f;
	public static float powerupTime_xitie = 0.0f;
	public static float powerupTime_jiasu = 0.0f;
	public static float powerupTime_yinshen = 0.0f;
	public static float powerupTime_bianshen = 0.0f;
	public static float powerupTime_transf = 0f;

	// 暂停游戏时所用
	public static float time_pause_start = 0.0f;
	public static float time_pause = 0.0f;

	private static Player _instance = null;

	private static bool powerup_invincible_tag = false;

	public static CarModel carData;

	void Awake ()
	{
		

		// The Ready state keeps Update's per-frame game logic off until gameState becomes
		// State_Normal.
		gameState = Constant.State_Ready;
		GameConfig.getLocalConfig ();

	}

	void Start ()
	{
		Application.targetFrameRate = 60;
		GameOver = false;
		setInstance ();

		StartCoroutine ("initPlayer");
	}
	
	// 初始化玩家
	public void setInstance ()
	{
		_instance = this;
	}
	
	public static Player getInstance ()
	{
		return _instance;
	}

	public IEnumerator initPlayer(){
		GameObject car = GameObject.Find ("car");
		selectedCar =  GameObject.Find ("Car" + CarShower.selecetIndex);
		jeep = GameObject.Find ("kache");
		// The chained assignments put both the chosen car and the jeep at the placeholder car's
		// position, and parent both to this player.
		jeep.transform.position = selectedCar.transform.position = car.transform.position;
		jeep.transform.parent = selectedCar.transform.parent = transform;
		jeep.tag = selectedCar.tag = Constant.Player;
		
		jeep.SetActiveRecursively (false);
		selectedCar.SetActiveRecursively (false);
		Destroy (GameObject.Find ("car"));
		// 清除掉其他没有选择的车辆的实例
		for(int i = 1; i <= CarNum; i++){
			if(i != CarShower.selecetIndex){
				Destroy (GameObject.Find ("Car" + i));
			}
		}

		// Waiting zero seconds defers resetGame to a later frame, after the Destroy calls above
		// have taken effect.
		yield return new WaitForSeconds(0);
		resetGame ();
	}

	public static void resetGame ()
	{
		gameState = Constant.State_Ready;
		// Needs setInstance to have run first, since _instance is dereferenced here.
		GameObject car = _instance.gameObject;
		Camera.mainCamera.transform.position = new Vector3 (Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y, -60);
		car.transform.position = new Vector3 (1, 0, -75);
		car.transform.rotation = Quaternion.Euler (0, 0, 0);
		selectedCar.SetActiveRecursively (true);
		// 此处应该读取选择的车辆配置
		carData = AssetsManager.carData [CarShower.selecetIndex];
		// e.g. a maxSpeed of "2" gives speedArr[2] = 2.2; int.Parse throws on a non-integer
		// string.
		maxSpeed = speedArr [int.Parse (carData.maxSpeed)];
		aSpeed = int.Parse (carData.aSpeed);
		control = int.Parse (carData.control);

		iTween.MoveTo (car, iTween.Hash ("z", 10, "time", 3));
		GameObject.Find ("Police").transform.position = new Vector3 (0, 3, -150);

		// Banks the previous run's coins into the stored total before the other counters are
		// cleared.
		savePlayerCoin ();

		curScore = 0;
		distance = 0;
		time = 0;
		life = int.Parse (carData.life);
		coins = 0;
		items = 0;
		ItemManager.ItemId = 0;
		powerup_invincible = false;
		powerup_megnet = false;
		powerup_invisible = false;
		powerup_invincible_tag = false;
		powerup_bianshen = false;
		// 设定过去的时间!!!!!! 如果此处是当前时间, 游戏初始化的时候道具道具开始的时间已经过去, 十秒后此值重置, 如果道具是上次游戏的状态, 竟然能起效, 所以设定成过去的时间, 使已有的道具状态失效
		powerupTime = Time.time - 10;
		powerupTime_xitie = 0;
		powerupTime_jiasu = 0;
		powerupTime_yinshen = 0;
		powerupTime_bianshen = 0;
		time_pause_start = 0.0f;
		time_pause = 0.0f;

		// reset road

		RoadManager roadManager = GameObject.Find ("RoadManager").GetComponent<RoadManager> ();
		roadManager.reset ();
		// clear Enermy
		EnemyManager.reset ();
    
		// 初始化金币位置
		Debug.Log ("Player_coin");
		CoinInit.resetPosition ();


		// 初始化道具
		ItemManager.init ();
		// 开始动画****************************************************
		MainGameUI.instance.StartCoroutine ("gameStart");

	}
	
	void Update ()
	{
		if (gameState == Constant.State_Normal) {
			updatePowerup ();
			updateDistance ();
			updateRateByTime ();
			time += Time.deltaTime;

			// Only a life count of exactly 0 sets GameOver.
			if (Player.life == 0) {
				GameOver = true;
			}
			// Invincibility lasts 2 seconds from colliderTime, and its end also wakes the player
			// from isSleep.
			if (invincible && Time.time > (colliderTime + 2)) {
				invincible = false;
				isSleep = false;
			}
			if (invincible) {
				//无敌闪烁效果
				bool visible = false;
				// floor(Time.time * 80) % 8 is 0 for one step in eight, so the mesh shows for 1/80
				// s out of every 0.1 s.
				if (Mathf.Floor (Time.time * 8 * 10) % 8 == 0) {
					visible = true;
				}
				if (isActive)
					GetComponentInChildren<MeshRenderer> ().enabled = (visible);
			} else if (isActive && !powerup_invisible)
				GetComponentInChildren<MeshRenderer> ().enabled = (true);
		}
		// Runs outside the state check, so powerup timers also expire while the game is paused.
		powerupControl ();
	}
	
	void updatePowerup ()
	{
		if (powerup_invisible) {
			bool visible = false;
			// floor(Time.time * 20) % 5 is 0 for one 0.05 s step in every 0.25 s, which hides the
			// mesh briefly.
			if (!(Mathf.Floor (Time.time * 20) % 5 == 0)) {
				visible = true;
			}
			if (isActive)
				GetComponentInChildren<MeshRenderer> ().enabled = (visible);
		}
	}
	
	// 更新距离
	void updateDistance ()
	{
		if (isSleep == false && gameState == Constant.State_Normal) {
			// Added per frame: at ratio 1 this adds 1, at 2.2 it adds 2, and at 0.4 it rounds to 0
			// and adds nothing.
			distance += Mathf.Round (100 * getRatio () * 0.01f);
		}
	}
	
	// 速度随时间增加
	void updateRateByTime ()
	{
		if (ratio < 1) {
			// Closes 1% of the gap to 1 each frame, e.g. 0.1 becomes 0.109, so the ratio
			// approaches 1 without passing it.
			ratio += (1 - ratio) * 0.01f;
		}
		if (powerup_invincible_tag) {
			// The raw ratio becomes 3, though getRatio still caps what callers see at maxSpeed.
			ratio = 3;
		}
	}

	public static void addScore (int _score)
	{
		coins += _score;
	}
	
	public static void addItem (int _item)
	{
		items += _item;
	}
	
	//返回玩家速度
	public static float getRatio ()
	{
	
		float temp = ratio;
		if (powerup_invincible) {

			// This tag is what lets updateRateByTime force ratio to 3, so calling getRatio has a
			// side effect.
			powerup_invincible_tag = true;
			temp = maxSpeed;
		} else {
			powerup_invincible_tag = false;
		}

		if (temp > maxSpeed) {
			temp = maxSpeed;
		}
		return temp;
	}
	
	// 加速时间
	public static float getTimeDelea ()
	{
		// Seconds since gameTime, minus paused time, times 0.02, clamped to 1 to 2: e.g. 75 s
		// gives 1.5, and anything past 100 s gives 2.
		float temp = (Time.time - gameTime - Player.time_pause) * 0.02f;
		if (temp < 1)
			temp = 1;
		if (temp > 2)
			temp = 2;
		return temp;
	}
	
	public static float getCurScore ()
	{
		// A plain sum, e.g. 12 coins, 340 distance and 2 items give 354.
		return coins + distance + items;
	}
	
	public static bool getAccState ()
	{
		
		// Refused while invincible, which Pause.Begin sets, so acceleration is off through the
		// post-pause window.
		if (gameState == Constant.State_Normal && isAcc && !invincible) {
			// 游戏进行中并且可以加速===撞车重置   行驶按钮不再有效
			return true;
		}
		return false;
	}
	
	public static void savePlayerCoin ()
	{
		// GetInt returns 0 when "coins" is absent, so the first save just stores the current
		// count.
		int total = PlayerPrefs.GetInt ("coins");
		PlayerPrefs.SetInt ("coins", total + coins);
		coins = 0;
	}
	

	
	public static int getHighScore ()
	{
		List<int> scoreList = GameConfig.checkTop (0);
		return scoreList [0];
	}

	public static GameObject getSelectedCar(){
		return selectedCar;
	}

	public void powerupControl ()
	{
		float pauseTime = 0;
		// Paused time is subtracted only while the state is State_Pause; in any other state the
		// full elapsed time counts.
		if (Player.gameState == Constant.State_Pause) {
			pauseTime = Player.time_pause;
		} else {
			pauseTime = 0;
		}

		// Each powerup expires 15 s after its own timestamp (8 s for powerup_bianshen); a
		// timestamp of 0 disables the expiry.
		if (powerup_invisible && (Time.time - powerupTime_yinshen - pauseTime) >15 && powerupTime_yinshen != 0) {
			powerup_invisible = false;
			GameObject.Find ("moto").renderer.material.shader = Shader.Find ("Unlit/Texture");
			GameObject.Find ("w").renderer.material.shader = Shader.Find ("Unlit/Texture");
			GameObject.Find ("s").renderer.material.shader = Shader.Find ("Unlit/Texture");
			GameObject.Find ("qishou").renderer.material.shader = Shader.Find ("Unlit/Texture");
		}
		if (powerup_megnet && (Time.time - powerupTime_xitie - pauseTime) >15 && powerupTime_xitie != 0) {
			powerup_megnet = false;
		}
		if (powerup_invincible && (Time.time - powerupTime_jiasu - pauseTime) >15 && powerupTime_jiasu != 0) {
			powerup_invincible = false;
		}
		// Expiring powerup_bianshen also clears powerup_megnet, and expiring powerup_transf also
		// clears powerup_invincible.
		if (powerup_bianshen && (Time.time - powerupTime_bianshen - pauseTime) > 8 && powerupTime_bianshen != 0) {
			powerup_bianshen = false;
			powerup_megnet = false;
		}
		if (powerup_transf && (Time.time - powerupTime_transf - pauseTime) > 15 && powerupTime_transf != 0) {
			powerup_transf = false;
			powerup_invincible = false;
		}
	}
	
}
