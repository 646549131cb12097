/*
 * When the player enters this trigger, it stamps the powerup start times, adds item 1, turns on
 * the transform and invincible powerups, swaps the selected car for the jeep, and destroys the
 * pickup.
 */
using UnityEngine;

public class TransfTrigger : MonoBehaviour
{
		void OnTriggerEnter (Collider other)
		{
				if (other.tag == Constant.Player) {
						Player.powerupTime = Time.time;
						Player.powerupTime_transf = Time.time;
						ItemManager.ItemId = 0;

						{	//特别注意：入口要对应ItemManager中的 public static Item[] items = null;
								Player.addItem (1);
						}
						Player.powerupTime_jiasu = Time.time;
						Player.powerup_transf = true;
						Player.powerup_invincible = true;
						Player.getSelectedCar ().SetActiveRecursively (false);
						Player.jeep.SetActiveRecursively (true);

						Destroy (gameObject);
				}
		}
}
