/*
 * Drives the race scene through scripted Run commands and checks the results frame by frame. Each
 * test either loads scene 2 itself or starts from the Race helper. It then alternates Run calls,
 * which advance frames, hold keys, touch, tilt or click UI handlers, with assertions on scene
 * objects, the shared Player statics, PlayerPrefs and audio state. Each Run continues from the
 * state the previous one left, so the order of steps within a test matters. Frame counts read as
 * sixty frames per second of game time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	[Fact]
	public void RaceStartPlacesTheSelectedCarAndCountsDown()
	{
		// Two frames after loading are enough for setup to attach Car1 under Player and remove the
		// other car models.
		Run("load 2", "frames 2");
		Assert.Equal(Find("Player").transform, Find("Car1").transform.parent);
		Assert.Null(Find("Car2"));
		Assert.Null(Find("car"));
		Assert.False(Any("kache").activeSelf);
		Assert.Equal(1.6f, Player.maxSpeed);
		Assert.Equal(160, Find("RoadManager").GetComponent<RoadManager>().roadArr.Count);
		// The test expects every enemy to be placed at z 225 or more, so traffic starts ahead of
		// the player.
		Assert.All(Engine.objects.Where(o => o.tag == "Enemy"), e => Assert.True(e.transform.position.z >= 225));
		Assert.True(Find("ReadyPanel").activeSelf);
		Assert.True(Find("/Sounds/321ready").audio.isPlaying);
		// The countdown is still in Ready after 237 frames and in Normal by 247, which fixes the
		// countdown length between those bounds.
		Run("frames 235");
		Assert.Equal(Constant.State_Ready, Player.gameState);
		Run("frames 10");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.Null(Find("ReadyPanel"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void KeyboardAcceleratesAndSteersWithinTheRoad()
	{
		Race();
		float z = Find("Player").transform.position.z;
		Run("frames 200 UpArrow");
		// getRatio is expected to equal maxSpeed, 1.6, while the raw ratio climbs past it, so the
		// value read back is capped.
		Assert.Equal(1.6f, Player.getRatio());
		Assert.True(Player.ratio > 1.6f && Find("Player").transform.position.z > z + 1000);
		Assert.True(Find("/Sounds/acc").audio.isPlaying && Find("/Sounds/defaultRun").audio.isPlaying);
		Run("frames 100 LeftArrow");
		// Holding LeftArrow for 100 frames pins the player at x -32, and RightArrow pins it at
		// +32, so steering is clamped to the road edges.
		Assert.Equal(-32, Find("Player").transform.position.x);
		Assert.False(Find("/Sounds/acc").audio.isPlaying);
		// Releasing UpArrow while steering lets the ratio fall below 1.1 and stops the
		// acceleration sound.
		Assert.True(Player.ratio < 1.1f);
		Run("frames 100 RightArrow");
		Assert.Equal(32, Find("Player").transform.position.x);
	}

	[Fact]
	public void TouchAcceleratesAndTiltSteersOnAndroid()
	{
		Application.platform = RuntimePlatform.Android;
		Race();
		// The touch command holds a touch for 60 frames to accelerate. Sixty frames without touch
		// then bring the ratio back to exactly 1.
		Run("touch 60");
		Assert.True(Player.ratio > 1.2f);
		Run("frames 60");
		Assert.Equal(1, Player.ratio);
		Run("tilt -0.5", "frames 30");
		Assert.True(Find("Player").transform.position.x < -10);
	}

	[Fact]
	public void SegmentsLeftBehindMoveToTheEndOfTheRoad()
	{
		Race();
		// With the player at z 450, one frame recycles the segments behind it. The test expects
		// the last two of the 160 segments at 16100 and 16200, which is 100 apart, and the first
		// segment at 300.
		PlayerAt(1, 450);
		Run("frames 1");
		var roads = Find("RoadManager").GetComponent<RoadManager>().roadArr;
		Assert.Equal(new[] { 16100f, 16200f }, roads.Skip(158).Select(r => r.transform.position.z));
		Assert.Equal(300, roads[0].transform.position.z);
	}

	[Fact]
	public void TrafficDrivesAheadDriftsAndIsPlacedAgain()
	{
		Race();
		GameObject one = Find("Enemy1"), two = Find("Enemy2");
		float z = Find("Player").transform.position.z + 200;
		one.transform.position = new Vector3(20, 0, z);
		one.GetComponent<EnemyAI>().isAI = true;
		Run("frames 1");
		// One frame of AI driving advances the enemy by 90 × 0.04 × 0.85 = 3.06 units, compared to
		// three decimals. It also drifts toward the centre from x 20.
		Assert.Equal(z + 90 * 0.04f * 0.85f, one.transform.position.z, 3);
		Assert.True(one.transform.position.x < 20);
		// An enemy 250 behind the player is moved to more than 299 ahead in one frame.
		one.transform.position = new Vector3(0, 0, Find("Player").transform.position.z - 250);
		Run("frames 1");
		Assert.True(one.transform.position.z > Find("Player").transform.position.z + 299);
		// Two enemies stacked at the same point are each moved to new, distinct positions.
		one.transform.position = two.transform.position = new Vector3(-20, 0, 3000);
		Run("frames 1");
		Assert.NotEqual(one.transform.position, two.transform.position);
		Assert.True(one.transform.position.z != 3000 && two.transform.position.z != 3000);
	}

	[Fact]
	public void PoliceChasesPastFiveHundredAndSoundsItsSiren()
	{
		Race();
		// The short acceleration run gets the race past the point where the police start chasing,
		// which the test name puts at 500.
		Run("frames 30 UpArrow", "frames 60");
		Transform police = Find("Police").transform;
		Transform player = PlayerAt(20, 2000);
		// The police start 60 behind the player and 20 to its side. After one frame they must have
		// moved toward x 20 and closed the gap.
		police.position = new Vector3(0, 3, 1940);
		Run("frames 1");
		Assert.True(police.position.x > 0 && player.position.z - police.position.z < 60);
		Assert.True(Find("/Sounds/police").audio.isPlaying);
		// Jumping the player 1000 ahead makes the police be repositioned to z 2800 to 2815, about
		// 200 behind, and silences the siren.
		PlayerAt(20, 3000);
		Run("frames 1");
		Assert.InRange(police.position.z, 2800, 2815);
		Assert.False(Find("/Sounds/police").audio.isPlaying);
		Vector3 held = police.position;
		// With powerup_invisible set, the police hold their position for the frame.
		Player.powerup_invisible = true;
		Run("frames 1");
		Assert.Equal(held, police.position);
	}

	[Fact]
	public void CrashCostsALifeAndPausesForTwoSeconds()
	{
		Race();
		Player.life = 3;
		Transform player = PlayerAt(10, 1000);
		// Placing Enemy1 on the player forces a collision on the next frame.
		Find("Enemy1").transform.position = player.position;
		Run("frames 1");
		Assert.Equal(2, Player.life);
		Assert.False(Controller.isControlAble);
		Assert.True(Player.isSleep && Find("Coin0").GetComponent<Move>().isSleep);
		var mesh = Find("moto").GetComponent<MeshRenderer>();
		// Sampling the mesh over eight single frames expects at least one hidden frame, so the
		// crash makes the rider blink.
		Assert.Contains(false, Enumerable.Range(0, 8).Select(i => { Run("frames 1"); return mesh.enabled; }).ToArray());
		// The crash pause totals 1 + 8 + 112 frames before the player is recentred at x 1 with the
		// police about 100 behind and coins awake again. Five more frames give 126, about two
		// seconds, after which control returns.
		Run("frames 112");
		Assert.Equal(1, player.position.x);
		Assert.InRange(player.position.z - Find("Police").transform.position.z, 95, 105);
		Assert.False(Find("Coin0").GetComponent<Move>().isSleep);
		Run("frames 5");
		Assert.True(Controller.isControlAble && !Player.isSleep && mesh.enabled);
		Player.powerup_invincible = true;
		Find("Police").transform.position = player.position;
		Run("frames 1");
		Assert.Equal(1, Player.life);
		Run("frames 5");
		Assert.NotEqual(0, player.rotation.y);
	}

	[Fact]
	public void LastLifeEndsInTheGameOverPanelAndTheTopList()
	{
		Race();
		// The default life count is low enough that this single crash, plus the 125-frame pause,
		// ends the game.
		Find("Enemy1").transform.position = PlayerAt(10, 1000).position;
		Run("frames 125");
		Assert.Equal(Constant.State_Gameover, Player.gameState);
		int score = (int)Player.getCurScore();
		// Because the list starts empty, the final score lands in the first top-list slot.
		Assert.Equal(score, PlayerPrefs.GetInt("top0"));
		string screen = Run("show");
		Assert.Contains("OverScore: " + score, screen);
		Assert.Contains("OverDistance: " + Player.distance, screen);
		Assert.Contains("OverCoins: 0", screen);
	}

	[Fact]
	public void CoinsAreCollectedRecycledAndBanked()
	{
		Race();
		Transform player = PlayerAt(1, 1000);
		// resetPosition is called before moving Coin0 so that its placement does not override the
		// test's position.
		CoinInit.resetPosition();
		GameObject coin = Find("Coin0");
		coin.transform.position = player.position;
		Run("frames 2");
		Assert.Equal(1, Player.coins);
		Assert.Contains("Coins: x1", Run("show"));
		Assert.False(coin.renderer.enabled || coin.collider.enabled);
		Assert.True(Find("Sounds").audio.isPlaying);
		Assert.NotNull(Find("Gold(Clone)"));
		// Coin5 is set 250 behind the player to trigger recycling. The collected Coin0 comes back
		// enabled and is placed 150 behind Coin5, more than 400 ahead of the player.
		Find("Coin5").transform.position = new Vector3(1, 2, player.position.z - 250);
		Run("frames 1");
		Assert.True(coin.renderer.enabled && coin.collider.enabled);
		Assert.Equal(coin.transform.position.z + 150, Find("Coin5").transform.position.z);
		Assert.True(coin.transform.position.z > player.position.z + 400);
		// Leaving for the main menu banks the run's coins into the "coins" preference.
		Run("click UI onMainClick");
		Assert.Equal(1, PlayerPrefs.GetInt("coins"));
		Assert.NotNull(Find("Main_RoadManager"));
	}

	[Fact]
	public void HudShowsScoreTimeCoinsSpeedAndTheTouchHint()
	{
		Race();
		Run("frames 60");
		string screen = Run("show");
		// After 60 frames the clock shows one second.
		Assert.Contains("Time: 00:00:01", screen);
		Assert.Contains("Score: " + Player.getCurScore(), screen);
		Assert.Contains("LifeGauge: fill 0.33", screen);
		Assert.Matches("Speed: [0-9]+", screen);
		Assert.True(Find("TouchTips").activeSelf);
		Run("touch 1");
		Assert.Null(Find("TouchTips"));
	}

	[Fact]
	public void PauseStopsSoundsAndResumeMovesPowerupTimers()
	{
		Race();
		// Take grants the Xitie powerup, whose start time is then tracked across the pause.
		Take(items => items.Xitie);
		float start = Player.powerupTime_xitie;
		Run("frames 1 UpArrow", "click UI onPauseClick");
		Assert.Equal(Constant.State_Pause, Player.gameState);
		Assert.False(Find("/Sounds/acc").audio.isPlaying);
		Assert.True(Find("PausePanel").activeSelf);
		Run("frames 120", "frames 1 Escape");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.Null(Find("PausePanel"));
		// The 120 paused frames plus the resume frame add 121/60 ≈ 2.017 s to the powerup start
		// time, so paused time does not count against it.
		Assert.Equal(start + 121 / 60f, Player.powerupTime_xitie, 3);
		Run("frames 1 Escape");
		Assert.Equal(Constant.State_Pause, Player.gameState);
	}

	[Fact]
	public void RankingSlidesInAndBack()
	{
		Race();
		// The rank panel slide takes 31 frames. The pause panel is pushed to x -480 while the rank
		// list sits at 0, and Back reverses this.
		Run("click UI onPauseClick", "click UI onScoreClick", "frames 31");
		Assert.Equal(0, Find("RankListPanel").transform.localPosition.x);
		Assert.Equal(-480, Find("PausePanel").transform.localPosition.x);
		Run("click UI onRankBackClick", "frames 31");
		Assert.Null(Find("RankListPanel"));
		Assert.Equal(0, Find("PausePanel").transform.localPosition.x);
	}

	[Fact]
	public void SoundSwitchFlipsThePreferenceButtonAndSounds()
	{
		Race();
		// Turning sound off stores "False", swaps the Background sprite for SlicedSprite, mutes
		// the UI and keeps Run_Sound silent.
		Run("click UI onSoundClick", "click SoundsManager Run_Sound");
		Assert.False(SoundsManager.instance.Run.isPlaying);
		Assert.Equal("False", PlayerPrefs.GetString("sound"));
		Assert.Null(Find("Background"));
		Assert.NotNull(Find("SlicedSprite"));
		Assert.True(Find("UI").audio.mute);
		Run("frames 10 UpArrow");
		Assert.False(Find("/Sounds/acc").audio.isPlaying || Find("/Sounds/defaultRun").audio.isPlaying);
		Run("click UI onSoundClick", "frames 1 UpArrow");
		Assert.Equal("True", PlayerPrefs.GetString("sound"));
		Assert.NotNull(Find("Background"));
		Assert.False(Find("UI").audio.mute);
		Assert.True(Find("/Sounds/acc").audio.isPlaying);
	}

	[Fact]
	public void AfterTheRaceButtonsRestartLeaveAndOpenAddresses()
	{
		Race();
		Player.coins = 5;
		Player.items = 3;
		// Restarting returns to Ready with score 0 and banks the 5 coins held, while the items
		// count is simply discarded.
		Run("click UI onAgainClick");
		Assert.Equal(Constant.State_Ready, Player.gameState);
		Assert.Equal(0, Player.getCurScore());
		Assert.Equal(5, PlayerPrefs.GetInt("coins"));
		// The Rate, More and Gift handlers are checked only through the lines they write to the
		// log.
		Run("frames 250", "click UI onRateClick", "click UI onMoreClick", "click UI OnGetGift");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.Contains("OpenURL http://play.google.com/store/apps/details?id=", log.ToString());
		Assert.Contains("OpenURL http://list.moregames.example", log.ToString());
		Assert.Contains("GET GIFT", log.ToString());
		Player.coins = 2;
		// Select banks the 2 current coins on top of the 5 already stored, giving 7.
		Run("click UI onSelectClick");
		Assert.Equal(7, PlayerPrefs.GetInt("coins"));
		Assert.Contains("CoinLabel: 7", Run("frames 1", "show"));
	}

	[Fact]
	public void RailFollowsAndTheRampStraightensTheRider()
	{
		Run("load 2", "frames 5");
		Transform player = Find("Player").transform;
		// The rider is turned 40° and put on the ramp. One frame must reduce the yaw without
		// reaching zero.
		player.rotation = Quaternion.Euler(0, 40, 0);
		Find("Ramp").transform.position = player.position;
		Run("frames 1");
		Assert.InRange(player.rotation.y, 0.05f, Quaternion.Euler(0, 40, 0).y - 0.01f);
		Run("frames 250");
		Assert.Equal(player.position.z, Find("RailL").transform.position.z);
		// After 250 frames the rail tracks the player's z and the camera trails 50 behind.
		Assert.Equal(player.position.z - 50, Find("Main Camera").transform.position.z);
	}

	[Fact]
	public void FpsWheelsAndTheInspectorSoundSet()
	{
		Run("load 2", "frames 40");
		// After 40 frames the Debug text shows 60.00, and the front wheel has rotated away from
		// identity.
		Assert.Equal("60.00", Find("Debug").guiText.text);
		Assert.NotEqual(Quaternion.identity, Find("front").transform.localRotation);
		// isSoundPlay is a static switch that Run_Sound checks before playing, and All_Stop stops
		// playback regardless.
		SoundsManager.isSoundPlay = false;
		Run("click SoundsManager Run_Sound");
		Assert.False(SoundsManager.instance.Run.isPlaying);
		SoundsManager.isSoundPlay = true;
		Run("click SoundsManager Run_Sound");
		Assert.True(SoundsManager.instance.Run.isPlaying);
		Run("click SoundsManager All_Stop");
		Assert.False(SoundsManager.instance.Run.isPlaying);
	}
}
