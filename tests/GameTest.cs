using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on an empty engine with fresh preferences, and drives the host.</summary>
public abstract class GameTest
{
	protected StringWriter log = new StringWriter();

	protected GameTest()
	{
		System.Console.SetOut(log);
		Scenes.Install();
		Engine.Reset();
		Engine.errors = 0;
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.LinuxPlayer;
		PaymentSDK.getInstance.answerPaid = false;
		CarShower.selecetIndex = 1;
		Pause.isEnabled = Player.isSleep = Player.invincible = Player.powerup_transf = false;
		Controller.isControlAble = SoundsManager.isSoundPlay = true;
		Player.powerupTime_transf = Player.coins = 0;
	}

	protected string Run(params string[] lines)
	{
		StringWriter output = new StringWriter();
		foreach (string line in lines) Program.Run(line, output);
		return output.ToString();
	}

	/// <summary>Loads the race, runs it past the ready countdown and moves the traffic far ahead.</summary>
	protected void Race()
	{
		Run("load 2", "frames 250");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		for (int i = 0; i < 6; i++) EnemyManager.enemyArr[i].transform.position = new Vector3(i * 12 - 30, 0, 9000);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static GameObject Any(string name) { return Engine.objects.Find(o => o.name == name); }

	protected static Transform PlayerAt(float x, float z)
	{
		Transform player = Find("Player").transform;
		player.position = new Vector3(x, 0, z);
		return player;
	}

	/// <summary>Spawns a pickup of ItemManager's and puts it on the player.</summary>
	protected void Take(Func<ItemManager, GameObject> prefab)
	{
		GameObject item = (GameObject)UnityEngine.Object.Instantiate(prefab(Find("ItemManager").GetComponent<ItemManager>()));
		Run("frames 1");
		item.transform.position = Find("Player").transform.position;
		Run("frames 1");
	}
}
