using UnityEngine;

public class SelectCarUI : MonoBehaviour {
	public static SelectCarUI instance;

	public UILabel coinLabel;
	public UILabel nameLabel;
	public UILabel stateLabel;

	void Awake () {
		instance = this;
		GameConfig.getLocalConfig();
	}

	void Start () {
		SetCoinLabelText(PlayerPrefs.GetInt("coins").ToString());
		changeSelect();
	}

	public void SetCoinLabelText (string text) {
		coinLabel.text = text;
	}

	// Shows the selected car: its name, and whether it is unlocked or else its price.
	public void changeSelect () {
		CarModel model = AssetsManager.carData[CarShower.selecetIndex];
		nameLabel.text = model.carName;
		stateLabel.text = model.unLock ? "unlocked" : model.price;
	}
}
