using UnityEngine;

public class BianshenTrigger : MonoBehaviour {
	
	/// <summary>
	/// For 8 s traffic is gone and the magnet is on; Player.powerupControl and MainGameUI.showIcon
	/// undo it on expiry.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if((other.tag == Constant.Player)){
			Player.powerupTime = Time.time;
			Player.powerupTime_bianshen = Time.time;
			ItemManager.ItemId = 0;
			Player.addItem(1);
			Player.powerup_bianshen = true;
			Player.isTransform = true;
			Player.powerup_megnet = true;
			Player.powerupTime_xitie = Time.time;
			for(int i = 0; i < EnemyManager.enemyArr.Length; i++){
				EnemyManager.enemyArr[i].SetActiveRecursively(false);
			}
			Destroy(gameObject);
		}
	}
}
