using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Equips the listed items on start.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// List of items to equip in the order they should be equipped.
	/// Details on how to obtain item IDs are here:
	/// http://www.tasharen.com/forum/index.php?topic=188.0
	/// </summary>

	public int[] itemIDs;

	/// <summary>
	/// Runs once. It equips each listed ID, then removes this component. With null or empty itemIDs
	/// it only removes itself.
	/// </summary>
	void Start ()
	{
		// Additional items can be equipped through code
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// Get the equipment component
			InvEquipment eq = GetComponent<InvEquipment>();
			
			// Can't find InvEquipment? Add it to the object
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();
			
			// Random.Range on ints excludes the maximum, so quality falls among the first 12
			// Quality values, 0 to 11.
			int highestQuality = 12;
			// Run through all items in the item's list
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				// Item ID we want to lookup
				int id = itemIDs[i];

				// Look up an existing base item
				InvBaseItem itemTemplate = InvDatabase.FindByID(id);

				// Valid item found -- equip it
				if (itemTemplate != null)
				{
					// Unknown IDs are logged and skipped, and the rest of the list is still
					// processed.
					InvGameItem newItem = new InvGameItem(id, itemTemplate);
					newItem.quality = (InvGameItem.Quality)Random.Range(0, highestQuality);
					// The level is drawn between the template's min and max levels.
					newItem.itemLevel = NGUITools.RandomRange(itemTemplate.minItemLevel, itemTemplate.maxItemLevel);
					eq.Equip(newItem);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}

		// This script is no longer needed
		Destroy(this);
	}
}
