using UnityEngine;

public class CoinInit : MonoBehaviour {
	static int[] laneX = new int[3]{-25, 1, 28};

	// Places the coin row ahead of the player in one lane, in id order, shown, collectable and awake.
	public static void resetPosition(){
		float x = laneX[Random.Range(0, 3)];
		float z = GameObject.Find(Constant.Player).transform.position.z + 500;
		foreach(GameObject coin in GameObject.FindGameObjectsWithTag("Coin")){
			coin.transform.position = new Vector3(x, coin.transform.position.y, z + coin.GetComponent<CoinTrigger>().id * 30);
			coin.renderer.enabled = true;
			coin.collider.enabled = true;
			coin.GetComponent<Move>().isSleep = false;
		}
	}
}
