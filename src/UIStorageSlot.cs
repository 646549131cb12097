using UnityEngine;

/// <summary>
/// Inventory slot that's capable of replacing the storage's items with items of its own.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	/// <summary>
	/// Storage where the item will end up.
	/// </summary>

	public UIItemStorage storage;

	/// <summary>
	/// Slot index where this slot's item will be placed.
	/// </summary>
 
	public int slot;

	/// <summary>
	/// Item slot must be overwritten to return the correct item.
	/// </summary>

	override protected InvGameItem observedItem { get { return storage != null ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// Item slot must be overwritten to be able to replace the item.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		// Without storage, the item comes back unchanged and observedItem reports null, so the
		// slot appears empty and accepts nothing.
		return storage != null ? storage.Replace(slot, item) : item;
	}
}
