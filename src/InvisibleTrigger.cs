/*
 * On contact with the player, starts the invisibility power-up, clears the item slot and gives the
 * bike, wheels, body and rider objects the materials for the selected car, then removes the
 * pickup.
 */
using UnityEngine;

public class InvisibleTrigger : MonoBehaviour {
	
	public Material[] motoArr;
	public Material[] wArr;
	public Material[] sArr;
	public Material[] qishouArr;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == Constant.Player)
		{
			Player.powerupTime = Time.time;

			Player.powerupTime_yinshen = Time.time;
			ItemManager.ItemId = 0;
			Player.addItem(1);
			Player.powerup_invisible = true;
			print("seleindex------"+(CarShower.selecetIndex-1));
			print(motoArr);
			// selecetIndex is 1-based, so each material array needs at least selecetIndex entries,
			// with car 1 using element 0.
			GameObject.Find("moto").renderer.material = motoArr[CarShower.selecetIndex - 1];
			GameObject.Find("w").renderer.material = wArr[CarShower.selecetIndex - 1];
			GameObject.Find("s").renderer.material = sArr[CarShower.selecetIndex - 1];
			GameObject.Find("qishou").renderer.material = qishouArr[CarShower.selecetIndex - 1];
			Destroy(gameObject);
		}
	}
}
