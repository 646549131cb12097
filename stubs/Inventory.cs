// Stand-in of the NGUI inventory system (not the library), written from the example scripts that
// use it: item templates in databases, items made from them, equipment and storage that hold them,
// and the slot base class that swaps a slot's item with the one held on the cursor.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Broken, Worn, Plain, Fine, Good, Great, Superior, Rare, Epic, Heroic, Mythic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> all = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>The scene's databases.</summary>
	public static List<InvDatabase> list
	{
		get
		{
			all.RemoveAll(d => d == null);
			return all;
		}
	}

	void Awake() { all.Add(this); }

	/// <summary>The template with that id in any database, else null.</summary>
	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] items = new InvGameItem[System.Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

	/// <summary>Puts the item in its template's slot.</summary>
	public void Equip(InvGameItem item)
	{
		Replace(item.baseItem.slot, item);
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		return items[(int)slot];
	}

	/// <summary>Returns the displaced item; each attachment point of the slot shows the new one.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem previous = items[(int)slot];
		items[(int)slot] = item;
		Attach(transform, slot, item != null ? item.baseItem.attachment : null);
		return previous;
	}

	static void Attach(Transform parent, InvBaseItem.Slot slot, GameObject prefab)
	{
		foreach (Transform child in parent)
		{
			// The game's InvAttachmentPoint, which this assembly can't name.
			foreach (dynamic point in child.gameObject.components.ToArray())
				if (point.GetType().Name == "InvAttachmentPoint" && point.slot == slot) point.Attach(prefab);
			Attach(child, slot, prefab);
		}
	}
}

public class UIItemStorage : MonoBehaviour
{
	List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem(int slot)
	{
		return slot < items.Count ? items[slot] : null;
	}

	/// <summary>Returns the displaced item.</summary>
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		while (items.Count <= slot) items.Add(null);
		InvGameItem previous = items[slot];
		items[slot] = item;
		return previous;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	static InvGameItem held;

	public UILabel label;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);

	/// <summary>Swaps the item held on the cursor with the slot's own.</summary>
	void OnClick()
	{
		held = Replace(held);
	}

	void Update()
	{
		if (label != null) label.text = observedItem != null ? observedItem.baseItem.name : "";
	}
}
