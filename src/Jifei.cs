/*
 * Keeps a persistent object that, on Android, sets up the payment library with this object's name
 * as its handler and shows an interstitial ad at game start. handleResult turns a purchase result
 * string into coins, or into coins plus the third car unlocked.
 */
using UnityEngine;

public class Jifei : MonoBehaviour {
    public static Jifei instance;
    void Awake()
    {
       
        DontDestroyOnLoad(gameObject);
        if (Application.platform == RuntimePlatform.Android)
        {
            PaymentSDK.getInstance.initPaymentSDK();
            PaymentSDK.getInstance.setHandleName(gameObject.name);
            Adunion4Unity.Instance.showInterstitialAd("gamestart");
        }
    }
	
	
	/// <summary>
	/// Expects "status,product" with at least two fields; only status "1" does anything, e.g. "1,3"
	/// adds 4000 coins and updates the coin label.
	/// </summary>
	public  void handleResult(string result) 
	{
		Debug.Log(result);
		
		string[] resultinfo=result.Split(',');
        if (resultinfo[0] == "1")
        {
            if (resultinfo[1] == "1") 
			{
				int cur = PlayerPrefs.GetInt("coins");
				PlayerPrefs.SetInt("coins" , cur + 1000);
				SelectCarUI.instance.SetCoinLabelText(PlayerPrefs.GetInt("coins").ToString());
			}
			else
			if(resultinfo[1] == "2")
			{
				int cur = PlayerPrefs.GetInt("coins");
				PlayerPrefs.SetInt("coins" , cur + 2000);
				SelectCarUI.instance.SetCoinLabelText(PlayerPrefs.GetInt("coins").ToString());
			}
			else
			if(resultinfo[1] == "3")
			{
				int cur = PlayerPrefs.GetInt("coins");
				PlayerPrefs.SetInt("coins" , cur + 4000);
				SelectCarUI.instance.SetCoinLabelText(PlayerPrefs.GetInt("coins").ToString());
			}
			else
			if(resultinfo[1] == "4")
			{
				int cur = PlayerPrefs.GetInt("coins");
				PlayerPrefs.SetInt("coins" , cur + 10000);
				SelectCarUI.instance.SetCoinLabelText(PlayerPrefs.GetInt("coins").ToString());
			}
			else
			if(resultinfo[1] == "5")
			{
				// Product 5 selects car 3 before unlockCar, because unlockCar acts on the selected
				// index; it adds 500 coins without updating the label.
				CarShower.selecetIndex = 3;
				int cur = PlayerPrefs.GetInt("coins");
				PlayerPrefs.SetInt("coins" , cur+500);
				GameConfig.unlockCar();
			}
        }
    }
}
