using UnityEngine;

public class CoinTrigger : MonoBehaviour {
	// 0 to 5 along the coin row; Move puts the row ahead again when coin 5 is left behind.
	public int id;
	public GameObject goldSprite;

	void OnTriggerEnter(Collider other){
		if(other.tag == Constant.Player){
			Player.addScore(1);
			Sounds.instance.GetCoinSound();
			// Hidden until CoinInit places the row again.
			renderer.enabled = false;
			collider.enabled = false;
			if(goldSprite != null){
				Instantiate(goldSprite);
			}
		}
	}
}
