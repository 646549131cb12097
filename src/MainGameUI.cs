/*
 * Drives the in-game HUD and its panels from the static Player state. While the state is Normal
 * and the player is not asleep, Update refreshes the speed bars, score, time and coins; on every
 * frame it also redraws the life bar and the power-up icons through showIcon. The button handlers
 * switch Player.gameState, show or slide panels, or save coins and load another scene. gamePause
 * and gameResume record how long a pause lasted so that active power-up start times can be pushed
 * forward by that amount. gameStart is a coroutine that shows the ready panel for 4 seconds before
 * setting the state to Normal.
 */
using UnityEngine;

public class MainGameUI : MonoBehaviour
{
	public GameObject mainGamePanel;

	public GameObject pausePanel;

	public GameObject rankListPanel;

	public GameObject gameOverPanel;

	public GameObject readyPanel;

	public UIFilledSprite left_Fill;

	public UIFilledSprite right_Fill;

	public UIFilledSprite life_Fill;

	public UILabel score_label;

	public UILabel time_label;

	public UILabel coin_label;

	public UILabel speed_label;

	public GameObject hurtScreen;

	public GameObject itemIcon1;

	public GameObject itemIcon2;

	public GameObject itemIcon3;

	public GameObject itemIcon4;

	public GameObject itemIcon5;

	public GameObject touchTips;

	public GameObject police;

	/// <summary>
	/// This reference is set in Awake, so when a second instance wakes it replaces the first.
	/// </summary>
	public static MainGameUI instance;

	/// <summary>
	/// showTime rebuilds this string on each Normal frame, and Update then copies it into
	/// time_label.
	/// </summary>
	private string str_time = string.Empty;

	/// <summary>
	/// This field is only ever set to true in this class, so once the screen has been touched the
	/// touch tip stays hidden for the rest of this instance's life.
	/// </summary>
	private bool isTips;

	private void Awake()
	{
		MainGameUI.instance = this;
		// The HUD is scaled against a 480x800 reference. For example, a 720x1280 screen gives an x
		// scale of 1.5 and a y scale of 1.6.
		transform.localScale = new Vector3(Screen.width / 480f, transform.localScale.y, transform.localScale.z);
		transform.localScale = new Vector3(transform.localScale.x, Screen.height / 800f, transform.localScale.z);
		Adunion4Unity.Instance.closeBannerAd();
	}

	private void Start()
	{
		this.life_Fill.fillAmount = (3 - Player.life) * 0.333f;
		this.itemIcon1.SetActiveRecursively(false);
		this.itemIcon2.SetActiveRecursively(false);
		this.itemIcon3.SetActiveRecursively(false);
		this.itemIcon4.SetActiveRecursively(false);
		this.itemIcon5.SetActiveRecursively(false);
		this.pausePanel.SetActiveRecursively(false);
		this.rankListPanel.SetActiveRecursively(false);
		this.gameOverPanel.SetActiveRecursively(false);
		this.readyPanel.SetActiveRecursively(false);
		this.touchTips.SetActiveRecursively(false);
		this.hurtScreen.SetActiveRecursively(false);
		// When the key is missing, GetString returns an empty string, which counts as sound on, so
		// the Background sprite is shown.
		if (PlayerPrefs.GetString("sound") != "False")
		{
			GameObject.Find("Music_Button").transform.FindChild("Background").gameObject.active = true;
			GameObject.Find("Music_Button").transform.FindChild("SlicedSprite").gameObject.active = false;
		}
		else
		{
			GameObject.Find("Music_Button").transform.FindChild("Background").gameObject.active = false;
			GameObject.Find("Music_Button").transform.FindChild("SlicedSprite").gameObject.active = true;
		}
	}

	private void onRateClick()
	{
		string url = "http://play.google.com/store/apps/details?id=com.games.speedcity.turboracing";
		Application.OpenURL(url);
	}

	private void onMoreClick()
	{
		string url = "http://list.moregames.example/android?language=en&tag=moregames";
		Application.OpenURL(url);
	}

	private void onSelectClick()
	{
		// The pause time is cleared and coins are saved before scene 1 loads; onMainClick does the
		// same with scene 0.
		Player.time_pause = 0f;
		Player.savePlayerCoin();
		Application.LoadLevel(1);
	}

	private void onMainClick()
	{
		Player.time_pause = 0f;
		Player.savePlayerCoin();
		Application.LoadLevel(0);
	}

	private void OnGetGift()
	{
		Debug.Log("GET GIFT");
	}

	private void onResumeClick()
	{
		// The state is set back to Normal before gameResume runs, so Update resumes refreshing the
		// HUD on the next frame.
		Player.gameState = Constant.State_Normal;
		this.gameResume();
	}

	private void onRankBackClick()
	{
		// Slides back whichever panel onScoreClick pushed off to x = -480, chosen by the current
		// state, then moves the rank panel out to x = 480.
		if (Player.gameState == Constant.State_Pause)
		{
			this.pausePanel.SetActiveRecursively(true);
			iTween.MoveTo(this.pausePanel, iTween.Hash("islocal", true, "x", 0, "time", 0.5f));
		}
		else if (Player.gameState == Constant.State_Gameover)
		{
			this.gameOverPanel.SetActiveRecursively(true);
			iTween.MoveTo(this.gameOverPanel, iTween.Hash("islocal", true, "x", 0, "time", 0.5f));
		}
		iTween.MoveTo(this.rankListPanel, iTween.Hash("islocal", true, "x", 480, "time", 0.5f));
		this.rankListPanel.SetActiveRecursively(false);
	}

	private void onScoreClick()
	{
		// The rank panel is activated before its tween, so it is visible while it slides to x = 0.
		// At the same time the pause or game-over panel slides 480 units to the left.
		this.rankListPanel.SetActiveRecursively(true);
		if (Player.gameState == Constant.State_Pause)
		{
			iTween.MoveTo(this.pausePanel, iTween.Hash("islocal", true, "x", -480, "time", 0.5f));
		}
		else if (Player.gameState == Constant.State_Gameover)
		{
			iTween.MoveTo(this.gameOverPanel, iTween.Hash("islocal", true, "x", -480, "time", 0.5f));
		}
		iTween.MoveTo(this.rankListPanel, iTween.Hash("islocal", true, "x", 0, "time", 0.5f));
	}

	private void onPauseClick()
	{
		// The ad request comes before the life check, so it fires even when the player has no
		// lives left and the pause is skipped.
		Adunion4Unity.Instance.showInterstitialAd("gamepause");
		if (Player.life <= 0)
		{
			return;
		}
		Sounds.instance.StopAllSound();
		Player.gameState = Constant.State_Pause;
		this.gamePause();
	}

	private void onSoundClick()
	{
		// The in-memory flag flips on every click, whatever value is stored.
		SoundsManager.isSoundPlay = !SoundsManager.isSoundPlay;
		string sound;
		// A missing key counts as sound on, matching Start, so the first click stores "False".
		// After that, each click swaps between "True" and "False".
		if (!PlayerPrefs.HasKey("sound"))
		{
			PlayerPrefs.SetString("sound", "False");
			sound = "False";
		}
		else if (PlayerPrefs.GetString("sound") == "True")
		{
			PlayerPrefs.SetString("sound", "False");
			sound = "False";
		}
		else
		{
			PlayerPrefs.SetString("sound", "True");
			sound = "True";
		}
		// Background is the sound-on sprite and SlicedSprite the sound-off one; the two are always
		// set opposite to each other.
		if (sound == "True")
		{
			ButtonSoundManger.instance.SetButtonSound();
			GameObject.Find("Music_Button").transform.FindChild("Background").gameObject.active = true;
			GameObject.Find("Music_Button").transform.FindChild("SlicedSprite").gameObject.active = false;
		}
		else if (sound == "False")
		{
			ButtonSoundManger.instance.SetButtonSound();
			GameObject.Find("Music_Button").transform.FindChild("SlicedSprite").gameObject.active = true;
			GameObject.Find("Music_Button").transform.FindChild("Background").gameObject.active = false;
		}
		Sounds.instance.StopAllSound();
	}

	/// <summary>
	/// time_pause is cleared and the start time recorded here. Update then adds each frame's delta
	/// to time_pause while the game is paused.
	/// </summary>
	private void gamePause()
	{
		this.pausePanel.SetActiveRecursively(true);
		Player.time_pause = 0f;
		Player.time_pause_start = Time.time;
	}

	/// <summary>
	/// The exact paused span replaces the accumulated value, and each active power-up's start time
	/// moves later by that span. For example, a power-up started at t = 100 with a pause from 103
	/// to 108 gets a new start of 105, so at t = 110 its elapsed time is 5 rather than 10.
	/// </summary>
	private void gameResume()
	{
		this.pausePanel.SetActiveRecursively(false);
		Player.time_pause = Time.time - Player.time_pause_start;
		if (Player.powerup_invisible)
		{
			Player.powerupTime_yinshen += Player.time_pause;
		}
		if (Player.powerup_megnet)
		{
			Player.powerupTime_xitie += Player.time_pause;
		}
		if (Player.powerup_invincible)
		{
			Player.powerupTime_jiasu += Player.time_pause;
		}
		if (Player.powerup_bianshen)
		{
			Player.powerupTime_bianshen += Player.time_pause;
		}
		if (Player.powerup_transf)
		{
			Player.powerupTime_transf += Player.time_pause;
		}
	}

	private void onAgainClick()
	{
		// Player state is reset before the game-over panel is hidden and the bars and labels are
		// cleared.
		Player.resetGame();
		this.gameOverPanel.SetActiveRecursively(false);
		this.left_Fill.fillAmount = 0f;
		this.right_Fill.fillAmount = 0f;
		this.life_Fill.fillAmount = 0f;
		this.score_label.text = string.Empty;
		this.time_label.text = string.Empty;
		this.coin_label.text = string.Empty;
		this.speed_label.text = string.Empty;
	}

	private void Update()
	{
		// Escape alternates between pause and resume through onEscClick; in any other state it
		// does nothing.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.onEscClick();
		}
		if (Player.gameState == Constant.State_Normal && !Player.isSleep)
		{
			this.showTime();
			if (Input.touchCount > 0)
			{
				this.isTips = true;
			}
			this.touchTips.SetActiveRecursively(!this.isTips);
			// Speed is the ratio times 100, plus up to ±1 of jitter unless the player is
			// invincible, and the bars fill against 320. For example, a ratio of 1.6 gives about
			// 160, a fill of about 0.5, and a label of 159 to 161.
			float speed = Player.getRatio() * 100f + (Player.invincible ? 0f : Random.Range(-1f, 1f));
			float fillAmount = speed / 320f;
			this.left_Fill.fillAmount = fillAmount;
			this.right_Fill.fillAmount = fillAmount;
			this.score_label.text = Player.getCurScore().ToString();
			this.time_label.text = this.str_time;
			this.coin_label.text = "x" + Player.coins;
			this.speed_label.text = Mathf.Round(speed).ToString();
		}
		// During a pause, showIcon subtracts this growing value from Time.time, so the power-up
		// elapsed times stay frozen at their pause-start values.
		if (Player.gameState == Constant.State_Pause)
		{
			Player.time_pause += Time.deltaTime;
		}
		this.life_Fill.fillAmount = Player.life * 0.333f;
		this.showIcon();
	}

	public void onEscClick()
	{
		if (Player.gameState == Constant.State_Pause)
		{
			this.onResumeClick();
		}
		else if (Player.gameState == Constant.State_Normal)
		{
			this.onPauseClick();
		}
	}

	/// <summary>
	/// This coroutine must be started with StartCoroutine. The HUD stays idle until the 4-second
	/// wait ends and the state becomes Normal.
	/// </summary>
	public System.Collections.IEnumerator gameStart()
	{
		Sounds.instance.Ready321Sound();
		this.itemIcon2.SetActiveRecursively(false);
		this.readyPanel.SetActiveRecursively(true);
		this.touchTips.SetActive(false);
		this.readyPanel.transform.localPosition = new Vector3(0f, 0f, 0f);
		yield return new WaitForSeconds(4f);
		this.mainGamePanel.SetActiveRecursively(true);
		if (PlayerPrefs.GetString("sound") != "False")
		{
			GameObject.Find("Music_Button").transform.FindChild("Background").gameObject.active = true;
			GameObject.Find("Music_Button").transform.FindChild("SlicedSprite").gameObject.active = false;
		}
		else
		{
			GameObject.Find("Music_Button").transform.FindChild("Background").gameObject.active = false;
			GameObject.Find("Music_Button").transform.FindChild("SlicedSprite").gameObject.active = true;
		}
		this.itemIcon1.SetActiveRecursively(false);
		this.itemIcon2.SetActiveRecursively(false);
		this.itemIcon3.SetActiveRecursively(false);
		this.itemIcon4.SetActiveRecursively(false);
		this.itemIcon5.SetActiveRecursively(false);
		this.touchTips.SetActiveRecursively(false);
		this.hurtScreen.SetActiveRecursively(false);
		this.readyPanel.SetActiveRecursively(false);
		// gameTime is taken at the moment play actually begins, after the ready countdown.
		Player.gameTime = Time.time;
		Player.gameState = Constant.State_Normal;
	}

	/// <summary>
	/// Once the state changes, Update stops refreshing the speed bars, score, time and coins.
	/// </summary>
	public void gameOver()
	{
		Player.gameState = Constant.State_Gameover;
		this.gameOverPanel.SetActiveRecursively(true);
	}

	/// <summary>
	/// For each power-up whose start timestamp is non-zero, this works out the seconds elapsed
	/// since that start and shows, blinks or hides its icon accordingly. When the elapsed time
	/// leaves its window, or is 0 or below, the icon is hidden and the timestamp is set to 0 so
	/// later frames skip it. In states other than Pause and Normal every elapsed value stays 0, so
	/// all running power-ups end at once.
	/// </summary>
	public void showIcon()
	{
		float elapsed_yinshen = 0f;
		float elapsed_xitie = 0f;
		float elapsed_jiasu = 0f;
		float elapsed_bianshen = 0f;
		float elapsed_transf = 0f;
		if (Player.gameState == Constant.State_Pause)
		{
			elapsed_yinshen = Time.time - Player.powerupTime_yinshen - Player.time_pause;
			elapsed_xitie = Time.time - Player.powerupTime_xitie - Player.time_pause;
			elapsed_jiasu = Time.time - Player.powerupTime_jiasu - Player.time_pause;
			elapsed_bianshen = Time.time - Player.powerupTime_bianshen - Player.time_pause;
			elapsed_transf = Time.time - Player.powerupTime_transf - Player.time_pause;
		}
		if (Player.gameState == Constant.State_Normal)
		{
			elapsed_yinshen = Time.time - Player.powerupTime_yinshen;
			elapsed_xitie = Time.time - Player.powerupTime_xitie;
			elapsed_jiasu = Time.time - Player.powerupTime_jiasu;
			elapsed_bianshen = Time.time - Player.powerupTime_bianshen;
			elapsed_transf = Time.time - Player.powerupTime_transf;
		}
		if (Player.powerupTime_yinshen != 0f)
		{
			if (elapsed_yinshen > 0f && elapsed_yinshen <= 15f)
			{
				// The icon stays lit from 0 to 11 seconds, then alternates in half-second slots:
				// hidden at 11–11.5, shown at 11.5–12, and so on up to shown at 14.5–15. For
				// example, an elapsed time of 11.2 hides it and 12.7 shows it.
				if ((elapsed_yinshen > 14.5 && elapsed_yinshen <= 15f) || (elapsed_yinshen >= 13.5 && elapsed_yinshen <= 14f) || (elapsed_yinshen >= 12.5 && elapsed_yinshen <= 13f) || (elapsed_yinshen >= 11.5 && elapsed_yinshen <= 12f) || (elapsed_yinshen >= 0f && elapsed_yinshen < 11f))
				{
					this.itemIcon1.SetActiveRecursively(true);
				}
				else
				{
					this.itemIcon1.SetActiveRecursively(false);
				}
			}
			else
			{
				this.itemIcon1.SetActiveRecursively(false);
				Player.powerupTime_yinshen = 0f;
			}
		}
		if (Player.powerupTime_xitie != 0f)
		{
			if (elapsed_xitie > 0f && elapsed_xitie <= 15f)
			{
				if ((elapsed_xitie > 14.5 && elapsed_xitie <= 15f) || (elapsed_xitie >= 13.5 && elapsed_xitie <= 14f) || (elapsed_xitie >= 12.5 && elapsed_xitie <= 13f) || (elapsed_xitie >= 11.5 && elapsed_xitie < 12f) || (elapsed_xitie >= 0f && elapsed_xitie < 11f))
				{
					this.itemIcon2.SetActiveRecursively(true);
				}
				else
				{
					this.itemIcon2.SetActiveRecursively(false);
				}
			}
			else
			{
				this.itemIcon2.SetActiveRecursively(false);
				Player.powerupTime_xitie = 0f;
			}
		}
		if (Player.powerupTime_jiasu != 0f)
		{
			if (elapsed_jiasu > 0f && elapsed_jiasu <= 15f)
			{
				if ((elapsed_jiasu > 14.5 && elapsed_jiasu <= 15f) || (elapsed_jiasu >= 13.5 && elapsed_jiasu <= 14f) || (elapsed_jiasu >= 12.5 && elapsed_jiasu <= 13f) || (elapsed_jiasu >= 11.5 && elapsed_jiasu <= 12f) || (elapsed_jiasu >= 0f && elapsed_jiasu < 11f))
				{
					this.itemIcon3.SetActiveRecursively(true);
				}
				else
				{
					this.itemIcon3.SetActiveRecursively(false);
				}
			}
			else
			{
				this.itemIcon3.SetActiveRecursively(false);
				Player.powerupTime_jiasu = 0f;
			}
		}
		// This power-up has an 8-second window and starts blinking after 4 seconds. When it
		// expires, it clears isTransform, reactivates every enemy in enemyArr, shows the police
		// object, and also resets the xitie timestamp.
		if (Player.powerupTime_bianshen != 0f)
		{
			if (elapsed_bianshen > 0f && elapsed_bianshen <= 8f)
			{
				if ((elapsed_bianshen > 7.5 && elapsed_bianshen <= 8f) || (elapsed_bianshen >= 6.5 && elapsed_bianshen <= 7f) || (elapsed_bianshen >= 5.5 && elapsed_bianshen <= 6f) || (elapsed_bianshen >= 4.5 && elapsed_bianshen <= 5f) || (elapsed_bianshen >= 0f && elapsed_bianshen < 4f))
				{
					this.itemIcon2.SetActiveRecursively(false);
					this.itemIcon4.SetActiveRecursively(true);
					this.police.SetActiveRecursively(false);
				}
				else
				{
					this.itemIcon2.SetActiveRecursively(false);
					this.itemIcon4.SetActiveRecursively(false);
					this.police.SetActiveRecursively(false);
				}
			}
			else
			{
				Player.isTransform = false;
				for (int i = 0; i < EnemyManager.enemyArr.Length; i++)
				{
					EnemyManager.enemyArr[i].SetActiveRecursively(true);
				}
				this.police.SetActiveRecursively(true);
				this.itemIcon4.SetActiveRecursively(false);
				this.itemIcon2.SetActiveRecursively(false);
				Player.powerupTime_bianshen = 0f;
				Player.powerupTime_xitie = 0f;
			}
		}
		// While its icon is in a lit slot, the jeep replaces the selected car, and in the hidden
		// slots the car returns. When the power-up expires, the car is restored and the jiasu
		// timestamp is cleared as well.
		if (Player.powerupTime_transf != 0f)
		{
			if (elapsed_transf > 0f && elapsed_transf <= 15f)
			{
				if ((elapsed_transf > 14.5 && elapsed_transf <= 15f) || (elapsed_transf >= 13.5 && elapsed_transf <= 14f) || (elapsed_transf >= 12.5 && elapsed_transf <= 13f) || (elapsed_transf >= 11.5 && elapsed_transf <= 12f) || (elapsed_transf >= 0f && elapsed_transf < 11f))
				{
					this.itemIcon5.SetActiveRecursively(true);
					Player.jeep.SetActiveRecursively(true);
					Player.getSelectedCar().SetActiveRecursively(false);
					this.itemIcon3.SetActiveRecursively(false);
				}
				else
				{
					Player.jeep.SetActiveRecursively(false);
					Player.getSelectedCar().SetActiveRecursively(true);
					this.itemIcon5.SetActiveRecursively(false);
					this.itemIcon3.SetActiveRecursively(false);
				}
			}
			else
			{
				Player.jeep.SetActiveRecursively(false);
				Player.getSelectedCar().SetActiveRecursively(true);
				this.itemIcon5.SetActiveRecursively(false);
				Player.powerupTime_transf = 0f;
				Player.powerupTime_jiasu = 0f;
				this.itemIcon3.SetActiveRecursively(false);
			}
		}
	}

	/// <summary>
	/// Seconds are truncated and each part is zero-padded to two digits. For example, 3725.8
	/// becomes 3725, which gives "01:02:05". Hours of 100 or more print with three digits.
	/// </summary>
	public void showTime()
	{
		int totalSeconds = (int)Player.time;
		string hours;
		if (totalSeconds / 3600 < 10)
		{
			hours = "0" + totalSeconds / 3600;
		}
		else
		{
			hours = "" + totalSeconds / 3600;
		}
		string minutes;
		if (totalSeconds / 60 % 60 < 10)
		{
			minutes = "0" + totalSeconds / 60 % 60;
		}
		else
		{
			minutes = "" + totalSeconds / 60 % 60;
		}
		string seconds;
		if (totalSeconds % 60 < 10)
		{
			seconds = "0" + totalSeconds % 60;
		}
		else
		{
			seconds = "" + totalSeconds % 60;
		}
		this.str_time = hours + ":" + minutes + ":" + seconds;
	}
}
