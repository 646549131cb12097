/*
 * On contact with a Player-tagged collider, timestamps both powerup timers, counts one item, sets
 * powerup_megnet and destroys this pickup.
 */
using UnityEngine;

public class MegnetTrigger : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other){
		if((other.tag == Constant.Player)){
			Player.powerupTime = Time.time;
			Player.powerupTime_xitie = Time.time;
			ItemManager.ItemId = 0;
			Player.addItem(1);
			Player.powerup_megnet =true;
			Destroy(gameObject);
		}
	}
}
