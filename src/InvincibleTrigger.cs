/*
 * On contact with the player, starts the invincibility power-up, clears the item slot and removes
 * the pickup.
 */
using UnityEngine;

public class InvincibleTrigger : MonoBehaviour {
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == Constant.Player)
		{
			Player.powerupTime = Time.time;
			Player.powerupTime_jiasu = Time.time;
			ItemManager.ItemId = 0;
			Player.addItem(1);
			Player.powerup_invincible = true;
			Destroy(gameObject);
		}
	}
}
