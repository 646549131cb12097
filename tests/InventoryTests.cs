/*
 * Loads scene 4, runs one frame, then checks the character's equipment, the storage and equipment
 * slots, the weapon attachment point and the tools helpers. The checks read both the engine's
 * objects and the text that the "show" command prints. Equipment looks up the InvEquipment on the
 * active "Character" object anew on each call.
 */
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
	/// <summary>
	/// GameObject.Find skips inactive objects, so this throws a NullReferenceException if no active
	/// object is named Character.
	/// </summary>
	static InvEquipment Equipment() { return Find("Character").GetComponent<InvEquipment>(); }

	[Fact]
	public void EquipItemsEquipsItsListAndRemovesItself()
	{
		Run("load 4", "frames 1");
		Assert.Equal("Sword", Equipment().GetItem(InvBaseItem.Slot.Weapon).baseItem.name);
		Assert.InRange(Equipment().GetItem(InvBaseItem.Slot.Weapon).itemLevel, 1, 5);
		Assert.Equal("Shield", Equipment().GetItem(InvBaseItem.Slot.Shield).baseItem.name);
		Assert.Null(Find("Character").GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipRandomItemEquipsAnItemOfTheFirstDatabase()
	{
		Run("load 4", "frames 1");
		InvGameItem weapon = Equipment().GetItem(InvBaseItem.Slot.Weapon), shield = Equipment().GetItem(InvBaseItem.Slot.Shield);
		Run("click EquipButton OnClick");
		// Passes if at least one of the two slots holds a different item reference after the click
		// than it held before.
		Assert.True(weapon != Equipment().GetItem(InvBaseItem.Slot.Weapon) || shield != Equipment().GetItem(InvBaseItem.Slot.Shield));
	}

	[Fact]
	public void SlotsShowTheirItemAndSwapItWithTheHeldOne()
	{
		Run("load 4", "frames 1");
		Assert.Contains("EquipmentLabel: Sword\nStorageLabel: Axe", Run("frames 1", "show"));
		// Clicking storage picks up Axe and clicking equipment swaps it in for Sword, which stays
		// held; hence the storage label is empty next, and the third click drops Sword there.
		Run("click StorageSlot OnClick", "click EquipmentSlot OnClick");
		Assert.Contains("EquipmentLabel: Axe\nStorageLabel: \n", Run("frames 1", "show"));
		Run("click StorageSlot OnClick");
		Assert.Contains("EquipmentLabel: Axe\nStorageLabel: Sword", Run("frames 1", "show"));
	}

	[Fact]
	public void AttachmentPointShowsTheEquippedModel()
	{
		Run("load 4", "frames 1");
		InvAttachmentPoint point = Find("WeaponPoint").GetComponent<InvAttachmentPoint>();
		GameObject model = Find("SwordModel(Clone)");
		Assert.Equal(point.transform, model.transform.parent);
		Assert.Equal(new Vector3(0, 1, 0), model.transform.position);
		// Attaching the attachment already shown hands back the existing clone instead of making a
		// second one.
		Assert.Same(model, point.Attach(Equipment().GetItem(InvBaseItem.Slot.Weapon).baseItem.attachment));
		Equipment().Replace(InvBaseItem.Slot.Weapon, new InvGameItem(2, InvDatabase.FindByID(2)));
		Run("frames 1");
		// Destroy takes effect at the end of a frame, so the old model is gone only after the
		// frame that this run steps.
		Assert.Null(Find("SwordModel(Clone)"));
		Assert.Contains("children: AxeModel(Clone)", Run("show WeaponPoint"));
		Equipment().Replace(InvBaseItem.Slot.Weapon, null);
		Assert.Contains("children: \n", Run("frames 1", "show WeaponPoint"));
	}

	[Fact]
	public void ValidateChildrenSetsDirectChildrenAndQuitGameQuits()
	{
		Run("load 4", "frames 1");
		Tools.ValidateChildren(Find("Character"), false);
		// Any searches every object, because Find would miss the one just deactivated; only direct
		// children lose activeSelf, so the model under WeaponPoint keeps its own flag.
		Assert.False(Any("WeaponPoint").activeSelf);
		Assert.True(Any("SwordModel(Clone)").activeSelf);
		Tools.ValidateChildren(Find("Character"), true);
		Assert.NotNull(Find("SwordModel(Clone)"));
		GameConfig.QuitGame();
		Assert.True(Engine.quit);
	}
}
