/*
 * Exercises scenes 0, 1 and 3: the scrolling road and the music of scene 0, the payment and ad
 * calls made on Android, and the car selection screen with its stored car data and purchase
 * results. SDK calls are checked in the console text that the base class captures into log.
 * Preferences are set before a scene is loaded, so that the scene reads them while loading.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuScrollsItsRoadAndPlaysMusicUnlessSwitchedOff()
	{
		// Positions are checked after exact frame counts, because the game clock advances 1/60 s
		// with each frame.
		Run("load 0", "frames 10");
		Assert.Equal(250, Find("M_Road_1").transform.position.z);
		Assert.True(Find("Main_music").audio.isPlaying);
		Run("frames 22");
		Assert.Equal(295, Find("M_Road_3").transform.position.z);
		// The preference is the string "False", not an int; the scene is loaded again so that it
		// reads the new value.
		PlayerPrefs.SetString("sound", "False");
		Run("load 0", "frames 1");
		Assert.False(Find("Main_music").audio.isPlaying);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void JifeiStartsPaymentAndAdOnAndroidAndLivesOn()
	{
		Application.platform = RuntimePlatform.Android;
		Run("load 0", "frames 1");
		// Contains checks one unbroken piece of text, so the three calls must be logged in this
		// order and next to each other.
		Assert.Contains("PaymentSDK.initPaymentSDK\nPaymentSDK.setHandleName Jifei\nAdunion4Unity.showInterstitialAd gamestart", log.ToString());
		Run("load 1");
		// Jifei is still found after scene 1 loads, so it survives the scene change.
		Assert.NotNull(Find("Jifei"));
	}

	[Fact]
	public void CarSelectShowsCoinsTheCarAndPlaysMusic()
	{
		Run("load 1");
		Assert.True(Find("SelectedMusic").audio.isPlaying);
		PlayerPrefs.SetInt("coins", 300);
		PlayerPrefs.SetString("sound", "False");
		// Coins and sound are set before this second load of scene 1, so the screen and the music
		// reflect them.
		string screen = Run("load 1", "frames 1", "show");
		Assert.Contains("CoinLabel: 300\nCarName: car1\nCarState: unlocked", screen);
		Assert.False(Find("SelectedMusic").audio.isPlaying);
	}

	[Fact]
	public void PurchaseResultsAddCoinsOrUnlockCarThree()
	{
		Application.platform = RuntimePlatform.Android;
		Run("load 0", "load 1", "frames 1");
		// Unpaid answers add nothing; once answerPaid is set, index 4 takes coins from 0 to 10000,
		// index 5 adds 500 to make 10500 and unlocks car 3, and index 9 leaves 10500.
		PaymentSDK.getInstance.doCharge(1);
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		PaymentSDK.getInstance.answerPaid = true;
		PaymentSDK.getInstance.doCharge(4);
		Assert.Equal(10000, PlayerPrefs.GetInt("coins"));
		Assert.Contains("CoinLabel: 10000", Run("show"));
		PaymentSDK.getInstance.doCharge(5);
		Assert.Equal(10500, PlayerPrefs.GetInt("coins"));
		Assert.EndsWith("|1", PlayerPrefs.GetString("CarModel3"));
		Assert.True(AssetsManager.carData[3].unLock);
		Assert.Contains("CarName: car3\nCarState: unlocked", Run("show"));
		PaymentSDK.getInstance.doCharge(9);
		Assert.Equal(10500, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void CarDataIsWrittenOnTheFirstStartAndReadBackLater()
	{
		PlayerPrefs.SetInt("coins", 5);
		Run("load 1");
		Assert.Equal("car4|3|3|4|3|10000|0", PlayerPrefs.GetString("CarModel4"));
		// The 5 coins set before the first start read back as 0 after it.
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		// A stored record ending in 1 instead of 0 shows car 4 as unlocked once scene 1 is loaded
		// again.
		PlayerPrefs.SetString("CarModel4", "car4|3|3|4|3|10000|1");
		CarShower.selecetIndex = 4;
		Assert.Contains("CarState: unlocked", Run("load 1", "frames 1", "show"));
		Assert.Equal("3", AssetsManager.carData[4].life);
	}

	[Fact]
	public void SdkTestScreenReachesPaymentAndAds()
	{
		Run("load 3");
		// Each caption is clicked on its own frame through the gui command, and the log is checked
		// afterwards for the call that each one makes.
		foreach (string button in new[] { "do ChargeIndex 2", "start moregame", "start share", "gift ExchangeGift", "gift GetFreeKey", "exit game", "Show 'gameexit' Ad", "Show Banner Ad", "Close Banner Ad", "Link to 'gamescore'" })
			Run("gui " + button);
		string calls = log.ToString();
		foreach (string call in new[] { "doCharge 2", "startMoreGame", "startShare", "startExchangeGift 3", "startGetFreeKey 4", "exitGame", "showInterstitialAd gameexit", "showBannerAd 7", "closeBannerAd", "linkTo gamescore" })
			Assert.Contains(call, calls);
		Assert.Contains("result :   resultCode:2  charge_index:4  result:freekey", Run("show"));
		// Escape is held during this frame, and the scene then sets the quit flag.
		Run("frames 1 Escape");
		Assert.True(Engine.quit);
	}
}
