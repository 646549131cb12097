/*
 * A test screen that drives a payment SDK and an ad SDK through OnGUI buttons. Awake sets up the
 * payment singleton, passes it the name "Main Camera" and caches its music flag. Each button then
 * forwards one call to one of the two singletons. The public handleResult turns a comma-separated
 * result into the text that the result label shows. Pressing Escape or Home destroys the ad SDK
 * and quits.
 */
using UnityEngine;

public class JoyUnitySdkDemo : MonoBehaviour
{
	/// <summary>
	/// This flag is read once in Awake and is only displayed afterwards, so later changes on the
	/// SDK side are not reflected.
	/// </summary>
	private bool isMusic = true;

	/// <summary>
	/// The string stays empty until handleResult runs, so until then the label reads just "result :
	/// ".
	/// </summary>
	private string resultStr = string.Empty;

	private void Awake()
	{
		PaymentSDK.getInstance.initPaymentSDK();
		PaymentSDK.getInstance.setHandleName("Main Camera");
		this.isMusic = PaymentSDK.getInstance.isMusic();
	}

	private void Start()
	{
	}

	private void Pause()
	{
		PaymentSDK.getInstance.pause();
	}

	private void Update()
	{
		// This check runs every frame, and the ad SDK is destroyed before Application.Quit is
		// called.
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
		{
			Adunion4Unity.Instance.destroy();
			Application.Quit();
		}
	}

	/// <summary>
	/// Rebuilt every frame; each Button returns true only on the frame it is clicked. Half widths
	/// use integer division, so an odd width such as 721 gives 360-pixel buttons.
	/// </summary>
	private void OnGUI()
	{
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("do ChargeIndex 1", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)))
		{
			PaymentSDK.getInstance.doCharge(1);
		}
		if (GUILayout.Button("do ChargeIndex 2", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)))
		{
			PaymentSDK.getInstance.doCharge(2);
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		// Because && short-circuits, haveMoreGame is queried only on the click frame, and a false
		// answer turns the click into a no-op.
		if (GUILayout.Button("start moregame", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)) && PaymentSDK.getInstance.haveMoreGame())
		{
			PaymentSDK.getInstance.startMoreGame();
		}
		if (GUILayout.Button("start share", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)))
		{
			PaymentSDK.getInstance.startShare("this your title", "this is your content", string.Empty);
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		// As with more-game, each gift button calls haveGift only when clicked and does nothing if
		// it returns false; the two actions pass 3 and 4.
		if (GUILayout.Button("gift ExchangeGift", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)) && PaymentSDK.getInstance.haveGift())
		{
			PaymentSDK.getInstance.startExchangeGift(3);
		}
		if (GUILayout.Button("gift GetFreeKey", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)) && PaymentSDK.getInstance.haveGift())
		{
			PaymentSDK.getInstance.startGetFreeKey(4);
		}
		GUILayout.EndHorizontal();
		// This button takes the full screen width instead of half, so it sits alone on its row.
		if (GUILayout.Button("exit game", GUILayout.Height(80f), GUILayout.Width(Screen.width)))
		{
			PaymentSDK.getInstance.exitGame();
		}
		GUILayout.Label("isMusic : " + this.isMusic);
		GUILayout.Label("result : " + this.resultStr);
		GUILayout.Label("Interstitial Ad", GUILayout.Height(30f));
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Show 'gamestart' Ad", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)))
		{
			Adunion4Unity.Instance.showInterstitialAd("gamestart");
		}
		if (GUILayout.Button("Show 'gamepause' Ad", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)))
		{
			Adunion4Unity.Instance.showInterstitialAd("gamepause");
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Show game gift", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)))
		{
			Adunion4Unity.Instance.showInterstitialAd("gamegift");
		}
		if (GUILayout.Button("Show 'gameexit' Ad", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)))
		{
			Adunion4Unity.Instance.showInterstitialAd("gameexit");
		}
		GUILayout.EndHorizontal();
		GUILayout.Label("Banner Ad", GUILayout.Height(30f));
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Show Banner Ad", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)))
		{
			Adunion4Unity.Instance.showBannerAd(7);
		}
		if (GUILayout.Button("Close Banner Ad", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)))
		{
			Adunion4Unity.Instance.closeBannerAd();
		}
		GUILayout.EndHorizontal();
		GUILayout.Label("Link To", GUILayout.Height(30f));
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Link to 'moregame'", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)))
		{
			Adunion4Unity.Instance.linkTo("moregame");
		}
		if (GUILayout.Button("Link to 'gamescore'", GUILayout.Height(80f), GUILayout.Width(Screen.width / 2)))
		{
			Adunion4Unity.Instance.linkTo("gamescore");
		}
		GUILayout.EndHorizontal();
	}

	/// <summary>
	/// The method expects at least three comma-separated fields: result code, charge index and
	/// result. For example, "1,2,ok" becomes "  resultCode:1  charge_index:2  result:ok". Any
	/// fields after the third are ignored, and fewer than three throw IndexOutOfRangeException when
	/// the array is indexed.
	/// </summary>
	public void handleResult(string result)
	{
		Debug.Log(result);
		string[] resultinfo = result.Split(',');
		this.resultStr = "  resultCode:" + resultinfo[0] + "  charge_index:" + resultinfo[1] + "  result:" + resultinfo[2];
	}
}
