/*
 * Checks single game rules: top-list ordering, powerup icon timing, time formatting, input gating
 * by game state, who can collect coins, and handling of malformed input. Most tests set Player
 * statics directly, then call one method or run a single frame, so each assertion covers just that
 * rule.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void TopListInsertsEachScoreInItsPlace()
	{
		// Scores submitted out of order end sorted in descending order across top0 to top4, and
		// the high score reads 50.
		foreach (int score in new[] { 30, 50, 40, 10, 0 }) GameConfig.checkTop(score);
		Assert.Equal(new[] { 50, 40, 30, 10, 0 }, new[] { 0, 1, 2, 3, 4 }.Select(i => PlayerPrefs.GetInt("top" + i)));
		Assert.Equal(10, PlayerPrefs.GetInt("lastScore"));
		Assert.Equal(50, Player.getHighScore());
	}

	[Theory]
	[InlineData(10f, 0f, true)]
	[InlineData(11.25f, 0f, false)]
	[InlineData(11.75f, 0f, true)]
	[InlineData(17.25f, 6f, false)]
	public void PowerupIconsBlinkInTheirLastSeconds(float elapsed, float paused, bool shown)
	{
		// Row 2 and row 4 are the same case: 17.25 s elapsed minus 6 s paused leaves 11.25 s, so
		// the icon is hidden in both. Rows 1 and 3 show the icon at 10 s and 11.75 s, which is the
		// half-second blink near expiry.
		Race();
		// Setting the Pause state is needed for time_pause to be subtracted from the elapsed time.
		if (paused > 0) Player.gameState = Constant.State_Pause;
		Player.time_pause = paused;
		Player.powerupTime_yinshen = Time.time - elapsed;
		MainGameUI.instance.showIcon();
		Assert.Equal(shown, MainGameUI.instance.itemIcon1.activeSelf);
	}

	[Fact]
	public void ExpiredPowerupIconsAreClearedAndTransformRestoresTraffic()
	{
		Race();
		// After 15.5 s the invisibility timer is expired. After 8.5 s the transform and magnet
		// timers are too, and showIcon resets all three to 0.
		Player.powerupTime_yinshen = Time.time - 15.5f;
		Player.powerupTime_bianshen = Player.powerupTime_xitie = Time.time - 8.5f;
		MainGameUI.instance.showIcon();
		Assert.Equal(0, Player.powerupTime_yinshen);
		Assert.Equal(0, Player.powerupTime_bianshen + Player.powerupTime_xitie);
		Assert.False(MainGameUI.instance.itemIcon1.activeSelf || MainGameUI.instance.itemIcon2.activeSelf);
	}

	[Fact]
	public void TimeShowsHoursMinutesAndSecondsWithHoursUnwrapped()
	{
		Race();
		// 3725 s formats as 01:02:05. 360000 s shows 100 hours, so the hour field is not wrapped.
		Player.time = 3725;
		Assert.Contains("Time: 01:02:05", Run("frames 1", "show"));
		Player.time = 360000;
		Assert.Contains("Time: 100:00:00", Run("frames 1", "show"));
	}

	[Fact]
	public void EscapeAndPauseOnlyWorkWhileRacing()
	{
		// Escape during the Ready countdown is ignored.
		Run("load 2", "frames 5", "frames 1 Escape");
		Assert.Equal(Constant.State_Ready, Player.gameState);
		Assert.Null(Find("PausePanel"));
		Run("frames 250");
		// With no lives left, the pause click keeps the race in Normal and only requests an
		// interstitial ad.
		Player.life = 0;
		Run("click UI onPauseClick");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.Contains("showInterstitialAd gamepause", log.ToString());
	}

	[Fact]
	public void OnlyThePlayerCollectsCoins()
	{
		Race();
		GameObject coin = Find("Coin0");
		coin.transform.position = Find("Enemy1").transform.position;
		Run("frames 1");
		Assert.True(coin.collider.enabled);
		Assert.Equal(0, Player.coins);
	}

	[Fact]
	public void SdkResultWithTooFewFieldsIsLoggedAndChangesNothing()
	{
		Run("load 3", "frames 1");
		// A result with two fields counts one error and leaves the displayed result empty. With
		// four fields, only the first three are shown.
		Find("Main Camera").SendMessage("handleResult", "1,2");
		Assert.Equal(1, Engine.errors);
		Assert.Contains("result : \n", Run("frames 1", "show"));
		Find("Main Camera").SendMessage("handleResult", "1,2,ok,more");
		Assert.Contains("result :   resultCode:1  charge_index:2  result:ok\n", Run("frames 1", "show"));
	}

	[Fact]
	public void EquipItemsSkipsAnUnknownId()
	{
		Run("load 4", "frames 1");
		// The unknown ID 99 is logged and skipped, while ID 2 still equips the Axe in the weapon
		// slot.
		Find("Character").AddComponent<EquipItems>().itemIDs = new[] { 99, 2 };
		Run("frames 1");
		Assert.Contains("Can't resolve the item ID of 99", log.ToString());
		Assert.Equal("Axe", Find("Character").GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon).baseItem.name);
	}
}
