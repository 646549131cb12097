using System;
using UnityEngine;

/// <summary>
/// Test screen for payment, share, gift and ad calls, drawn with immediate-mode GUI.
/// </summary>
public class JoyUnitySdkDemo : MonoBehaviour
{
	private bool isMusic = true;

	private string resultStr = string.Empty;

	private void Awake()
	{
		PaymentSDK.getInstance.initPaymentSDK();
		PaymentSDK.getInstance.setHandleName("Main Camera");
		// Read once here, so the label shows the value at startup and is not refreshed.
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
		// Escape or Home destroys the ad instance before quitting.
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
		{
			Adunion4Unity.Instance.destroy();
			Application.Quit();
		}
	}

	/// <summary>
	/// Rebuilt every frame; each Button returns true only on the frame it is clicked. Half widths
	/// use integer division before the cast, so an odd width such as 721 gives 360-pixel buttons.
	/// </summary>
	private void OnGUI()
	{
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		if (GUILayout.Button("do ChargeIndex 1", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}))
		{
			PaymentSDK.getInstance.doCharge(1);
		}
		if (GUILayout.Button("do ChargeIndex 2", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}))
		{
			PaymentSDK.getInstance.doCharge(2);
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		// Button is evaluated before the SDK check, so it is always drawn and the check runs only
		// on click. Swapping the operands would hide the button and shift the layout.
		if (GUILayout.Button("start moregame", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}) && PaymentSDK.getInstance.haveMoreGame())
		{
			PaymentSDK.getInstance.startMoreGame();
		}
		if (GUILayout.Button("start share", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}))
		{
			PaymentSDK.getInstance.startShare("this your title", "this is your content", string.Empty);
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		if (GUILayout.Button("gift ExchangeGift", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}) && PaymentSDK.getInstance.haveGift())
		{
			PaymentSDK.getInstance.startExchangeGift(3);
		}
		if (GUILayout.Button("gift GetFreeKey", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}) && PaymentSDK.getInstance.haveGift())
		{
			PaymentSDK.getInstance.startGetFreeKey(4);
		}
		GUILayout.EndHorizontal();
		if (GUILayout.Button("exit game", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)Screen.width)
		}))
		{
			PaymentSDK.getInstance.exitGame();
		}
		GUILayout.Label("isMusic : " + this.isMusic, new GUILayoutOption[0]);
		GUILayout.Label("result : " + this.resultStr, new GUILayoutOption[0]);
		GUILayout.Label("Interstitial Ad", new GUILayoutOption[]
		{
			GUILayout.Height(30f)
		});
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		if (GUILayout.Button("Show 'gamestart' Ad", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}))
		{
			Adunion4Unity.Instance.showInterstitialAd("gamestart");
		}
		if (GUILayout.Button("Show 'gamepause' Ad", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}))
		{
			Adunion4Unity.Instance.showInterstitialAd("gamepause");
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		if (GUILayout.Button("Show game gift", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}))
		{
			Adunion4Unity.Instance.showInterstitialAd("gamegift");
		}
		if (GUILayout.Button("Show 'gameexit' Ad", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}))
		{
			Adunion4Unity.Instance.showInterstitialAd("gameexit");
		}
		GUILayout.EndHorizontal();
		GUILayout.Label("Banner Ad", new GUILayoutOption[]
		{
			GUILayout.Height(30f)
		});
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		if (GUILayout.Button("Show Banner Ad", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}))
		{
			Adunion4Unity.Instance.showBannerAd(7);
		}
		if (GUILayout.Button("Close Banner Ad", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}))
		{
			Adunion4Unity.Instance.closeBannerAd();
		}
		GUILayout.EndHorizontal();
		GUILayout.Label("Link To", new GUILayoutOption[]
		{
			GUILayout.Height(30f)
		});
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		if (GUILayout.Button("Link to 'moregame'", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}))
		{
			Adunion4Unity.Instance.linkTo("moregame");
		}
		if (GUILayout.Button("Link to 'gamescore'", new GUILayoutOption[]
		{
			GUILayout.Height(80f),
			GUILayout.Width((float)(Screen.width / 2))
		}))
		{
			Adunion4Unity.Instance.linkTo("gamescore");
		}
		GUILayout.EndHorizontal();
	}

	/// <summary>
	/// Expects at least three comma-separated fields; fewer throws IndexOutOfRangeException, and
	/// extra fields are ignored. "1,2,ok" becomes "  resultCode:1  charge_index:2  result:ok".
	/// </summary>
	public void handleResult(string result)
	{
		Debug.Log(result);
		string[] array = result.Split(new char[]
		{
			','
		});
		this.resultStr = string.Concat(new string[]
		{
			"  resultCode:",
			array[0],
			"  charge_index:",
			array[1],
			"  result:",
			array[2]
		});
	}
}
