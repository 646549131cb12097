using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Attach to a button to equip a random item when clicked.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	/// <summary>
	/// Reference to the equipment class .
	/// </summary>
 
	public InvEquipment equipment;

	/// <summary>
	/// Does nothing without equipment or when the first database is empty. Only database list[0] is
	/// used.
	/// </summary>
	void OnClick ()
	{
		if (equipment == null) return;
		
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;
		
		int highestQuality = 12;
		// Integer range excludes Count, so every list position can be chosen.
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];
		// The list position is passed as the item id.
		InvGameItem newItem = new InvGameItem(index, baseItem);
		newItem.quality = (InvGameItem.Quality)Random.Range(0, highestQuality);
		newItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(newItem);
	}
}
