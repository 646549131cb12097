/*
 * Covers the race pickups: each test starts a race through Race, spawns one of ItemManager's
 * pickups on the player through Take, and then steps exact frame counts. The checks cover player
 * flags, materials, renderers, traffic and object activity while an effect lasts and after it
 * ends. At 60 frames a second, the frame totals place each check just before or after an effect's
 * time runs out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerupTests : GameTest
{
	/// <summary>
	/// The three x positions at which a pickup may appear.
	/// </summary>
	static readonly float[] Lanes = { -25, 1, 28 };

	[Fact]
	public void APickupAppearsInALaneAndIsRemovedOnceLeftBehind()
	{
		Race();
		// Setting powerupTime 21 s of game clock into the past lets a pickup appear within the
		// next two frames.
		Player.powerupTime = Time.time - 21;
		Run("frames 2");
		GameObject item = ItemManager.itemObject;
		Assert.Contains(item.transform.position.x, Lanes);
		Assert.InRange(item.transform.position.z - Find("Player").transform.position.z, 990, 1000);
		Quaternion turned = item.transform.rotation;
		Run("frames 1");
		Assert.NotEqual(turned, item.transform.rotation);
		Assert.NotEqual(0, ItemManager.ItemId);
		PlayerAt(1, item.transform.position.z + 150);
		Run("frames 1");
		// This uses == rather than Assert.Null, because a destroyed object compares equal to null
		// while its reference is still set.
		Assert.True(ItemManager.itemObject == null);
		Assert.Equal(0, ItemManager.ItemId);
	}

	[Fact]
	public void InvisibilitySwapsMaterialsFlickersAndProtectsForFifteenSeconds()
	{
		Race();
		Take(items => items.Yinshen);
		Assert.True(Player.powerup_invisible);
		InvisibleTrigger set = Find("ItemManager").GetComponent<ItemManager>().Yinshen.GetComponent<InvisibleTrigger>();
		Assert.Same(set.motoArr[0], Find("moto").renderer.material);
		Assert.Same(set.qishouArr[0], Find("qishou").renderer.material);
		MeshRenderer mesh = Find("moto").GetComponent<MeshRenderer>();
		// Fifteen single frames are stepped and the renderer's flag is recorded after each; seeing
		// both true and false shows that it flickers.
		Assert.Equal(2, Enumerable.Range(0, 15).Select(i => { Run("frames 1"); return mesh.enabled; }).Distinct().Count());
		Find("Enemy1").transform.position = Find("Player").transform.position;
		Run("frames 1");
		Assert.Equal(1, Player.life);
		// Take's 2 frames plus 15, 1 and 890 make 908 frames, about 15.1 s after pickup, when the
		// effect has ended.
		Run("frames 890");
		Assert.False(Player.powerup_invisible);
		Assert.Equal("Unlit/Texture", Find("moto").renderer.material.shader.name);
	}

	[Fact]
	public void MagnetPullsCoinsAheadToThePlayer()
	{
		Race();
		Take(items => items.Xitie);
		Transform player = Find("Player").transform;
		Transform near = Find("Coin0").transform, far = Find("Coin1").transform;
		near.position = new Vector3(-25, 2, player.position.z + 60);
		far.position = new Vector3(-25, 2, player.position.z + 160);
		Run("frames 1");
		// After one frame, the coin 60 ahead has moved from x -25 to between -13 and -11, while
		// the one 160 ahead has not moved.
		Assert.InRange(near.position.x, -13, -11);
		Assert.Equal(-25, far.position.x);
		// 2 + 1 + 900 = 903 frames, just past 15 s, when the magnet flag is clear again.
		Run("frames 900");
		Assert.False(Player.powerup_megnet);
	}

	[Fact]
	public void BoostGivesTopSpeedTheFlameTailAndKnocksCarsAway()
	{
		Race();
		Take(items => items.Jiasu);
		Assert.Equal(Player.maxSpeed, Player.getRatio());
		Renderer tail = Find("tail").renderer;
		Run("frames 2");
		Assert.True(tail.enabled);
		Vector2 offset = tail.material.offset;
		Run("frames 1");
		// The tail's texture offset changes from one frame to the next.
		Assert.NotEqual(offset, tail.material.offset);
		Transform car = Find("Enemy1").transform;
		car.position = Find("Player").transform.position;
		float z = car.position.z;
		Run("frames 3");
		Assert.Equal(1, Player.life);
		// The car starts on the player and ends more than 10 units ahead after 3 frames, while the
		// player's life stays 1.
		Assert.True(car.position.z > z + 10);
		Run("frames 900");
		Assert.False(Player.powerup_invincible || tail.enabled);
	}

	[Fact]
	public void JeepReplacesTheCarAndBlinksBackNearTheEnd()
	{
		Race();
		Take(items => items.Transf);
		Run("frames 1");
		Assert.True(Any("kache").activeInHierarchy && Player.powerup_invincible);
		Assert.False(Any("Car1").activeInHierarchy);
		// After 2 + 1 + 673 = 676 frames (about 11.3 s) the original car shows; 30 frames later
		// kache shows again; after 906 frames both the effect and the invincibility are over.
		Run("frames 673");
		Assert.False(Any("kache").activeInHierarchy);
		Assert.True(Any("Car1").activeInHierarchy);
		Run("frames 30");
		Assert.True(Any("kache").activeInHierarchy);
		Run("frames 200");
		Assert.False(Any("kache").activeInHierarchy || Player.powerup_transf || Player.powerup_invincible);
		Assert.True(Any("Car1").activeInHierarchy);
	}

	[Fact]
	public void TransformClearsTrafficAndPoliceForEightSeconds()
	{
		Race();
		Take(items => items.Bianshen);
		Assert.True(Player.powerup_megnet && Player.isTransform);
		// activeSelf is checked because the enemies are switched off one by one, at once, on
		// pickup.
		Assert.All(EnemyManager.enemyArr, e => Assert.False(e.activeSelf));
		Run("frames 1");
		Assert.Null(Find("Police"));
		// 2 + 1 + 485 = 488 frames, about 8.1 s, after which the traffic and Police are back.
		Run("frames 485");
		Assert.All(EnemyManager.enemyArr, e => Assert.True(e.activeSelf));
		Assert.NotNull(Find("Police"));
		Assert.False(Player.powerup_megnet || Player.isTransform);
	}
}
