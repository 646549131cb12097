using UnityEngine;

/// <summary>
/// Inventory slot that's capable of replacing equipment's items with items of its own.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Equipment component that stores the character's equipped items.
	/// </summary>

	public InvEquipment equipment;

	/// <summary>
	/// Type of equipment slot to replace.
	/// </summary>
 
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Item slot must be overwritten to return the correct item.
	/// </summary>

	override protected InvGameItem observedItem { get { return equipment != null ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// Item slot must be overwritten to be able to replace the item.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		// Without equipment, the item is handed back unchanged and observedItem reports null, so
		// the slot shows empty and keeps nothing.
		return equipment != null ? equipment.Replace(slot, item) : item;
	}
}
