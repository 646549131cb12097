// Stand-in of the payment SDK (a billing service, not rebuilt): each call is logged, and a charge
// answers unpaid to handleResult of the object named by setHandleName. Only a test's own call may
// set answerPaid.
using UnityEngine;

public class PaymentSDK
{
	public static PaymentSDK getInstance { get; } = new PaymentSDK();

	internal bool answerPaid;
	string handleName;

	static void Log(string call) { Debug.Log("PaymentSDK." + call); }

	public void initPaymentSDK() { Log("initPaymentSDK"); }
	public void setHandleName(string name) { Log("setHandleName " + name); handleName = name; }
	public bool isMusic() { Log("isMusic"); return true; }
	public void pause() { Log("pause"); }
	public void doCharge(int index) { Log("doCharge " + index); Answer(index, "charge"); }
	public bool haveMoreGame() { Log("haveMoreGame"); return true; }
	public void startMoreGame() { Log("startMoreGame"); }
	public void startShare(string title, string content, string image) { Log("startShare " + title); }
	public bool haveGift() { Log("haveGift"); return true; }
	public void startExchangeGift(int index) { Log("startExchangeGift " + index); Answer(index, "gift"); }
	public void startGetFreeKey(int index) { Log("startGetFreeKey " + index); Answer(index, "freekey"); }
	public void exitGame() { Log("exitGame"); }

	void Answer(int index, string text)
	{
		// "1" paid, "2" failed, as the game's PaymentResultCode has them.
		string code = answerPaid ? "1" : "2";
		GameObject handler = handleName == null ? null : GameObject.Find(handleName);
		if (handler != null) handler.SendMessage("handleResult", code + "," + index + "," + text);
	}
}
