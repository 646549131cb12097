using UnityEngine;

/// <summary>
/// The scenes, numbered as the scripts' LoadLevel calls use them, each with just the objects that
/// the scripts look up. Art is left out: renderers have a blank material and nothing is drawn.
/// </summary>
public static class Scenes
{
	public static void Install()
	{
		Engine.scenes[0] = MainMenu;
		Engine.scenes[1] = CarSelect;
		Engine.scenes[2] = Race;
		Engine.scenes[3] = SdkTest;
		Engine.scenes[4] = Inventory;
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static T Add<T>(GameObject o) where T : Component, new()
	{
		return o.AddComponent<T>();
	}

	static Material Blank(string shader = "Unlit/Texture")
	{
		return new Material(Shader.Find(shader));
	}

	static MeshRenderer Mesh(GameObject o)
	{
		MeshRenderer mesh = Add<MeshRenderer>(o);
		mesh.material = Blank();
		return mesh;
	}

	static BoxCollider Box(GameObject o, float x, float y, float z, bool trigger)
	{
		BoxCollider box = Add<BoxCollider>(o);
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Add<UILabel>(Make(name, parent));
	}

	static UIFilledSprite Fill(string name, GameObject parent)
	{
		return Add<UIFilledSprite>(Make(name, parent));
	}

	// The music sources of scenes 0 and 1 play on awake; the scripts stop them when sound is off.
	static void MainMenu()
	{
		GameObject music = Make("Main_music");
		Add<AudioSource>(music).Play();
		Add<Main_music>(music);
		Main_RoadManager roads = Add<Main_RoadManager>(Make("Main_RoadManager"));
		roads.M_Road_1 = Make("M_Road_1", null, 0, 0, 300);
		roads.M_Road_2 = Make("M_Road_2", null, 0, 0, 150);
		roads.M_Road_3 = Make("M_Road_3", null, 0, 0, 0);
		Add<Jifei>(Make("Jifei"));
	}

	static void CarSelect()
	{
		GameObject ui = Make("SelectCarUI");
		SelectCarUI select = Add<SelectCarUI>(ui);
		select.coinLabel = Label("CoinLabel", ui);
		select.nameLabel = Label("CarName", ui);
		select.stateLabel = Label("CarState", ui);
		GameObject music = Make("SelectedMusic");
		Add<AudioSource>(music).Play();
		Add<SelectedMusic>(music);
	}

	static void Race()
	{
		GameObject player = Make("Player", null, 1, 0, -75, "Player");
		Add<Player>(player);
		Add<Controller>(player);
		Box(player, 6, 6, 20, false);
		Make("car", player);
		// A plain renderer, so that the rider's mesh is the first MeshRenderer under Player.
		GameObject tail = Make("tail", player, 0, 0, -8);
		Add<Renderer>(tail).material = Blank();
		Add<TailFrame>(tail);
		for (int i = 1; i <= 6; i++)
		{
			GameObject car = Make("Car" + i);
			foreach (string part in new[] { "moto", "w", "s", "qishou" }) Mesh(Make(part, car));
			MotoManager wheels = Add<MotoManager>(car);
			wheels.front_wheel = Make("front", car, 0, 0, 2);
			wheels.back_wheel = Make("back", car, 0, 0, -2);
		}
		Mesh(Make("kache"));
		Add<Pause>(Make("Pause"));

		GameObject police = Make("Police", null, 0, 3, -150, "Police");
		Add<ObjectFllow>(police);
		Add<Test>(police);
		Box(police, 6, 6, 12, false);

		RoadManager roads = Add<RoadManager>(Make("RoadManager"));
		roads.Road1 = Road("Road1");
		roads.Road2 = Road("Road2");
		roads.Road3 = Road("Road3");
		roads.Road4 = Road("Road4");
		roads.Road5 = Road("Road5");
		Make("Road");

		for (int i = 0; i < 6; i++)
		{
			GameObject enemy = Make("Enemy" + (i + 1), null, 0, 0, 5000 + i * 100, "Enemy");
			Add<EnemyAI>(enemy).ID = i;
			Add<Move>(enemy);
			Add<Test>(enemy);
			Box(enemy, 6, 6, 12, false);
			Make("AI1", enemy);
			Make("AI2", enemy);
		}
		Add<EnemyManager>(Make("EnemyManager"));

		GameObject sounds = Make("Sounds");
		Add<Sounds>(sounds);
		Add<AudioSource>(sounds);
		foreach (string source in new[] { "defaultRun", "acc", "police", "coinSound", "destroySound", "321ready" })
			Add<AudioSource>(Make(source, sounds)).clip = new AudioClip();
		GameObject soundSet = Make("SoundsManager");
		SoundsManager manager = Add<SoundsManager>(soundSet);
		manager.police = Add<AudioSource>(soundSet);
		manager.getCoin = Add<AudioSource>(soundSet);
		manager.Acc = Add<AudioSource>(soundSet);
		manager.Stop = Add<AudioSource>(soundSet);
		manager.Ready_321 = Add<AudioSource>(soundSet);
		manager.Run = Add<AudioSource>(soundSet);
		manager.Destory_music = Add<AudioSource>(soundSet);

		Hud(police);

		ItemManager items = Add<ItemManager>(Make("ItemManager"));
		items.Jiasu = Pickup<InvincibleTrigger>("Jiasu");
		items.Xitie = Pickup<MegnetTrigger>("Xitie");
		items.Bianshen = Pickup<BianshenTrigger>("Bianshen");
		items.Transf = Pickup<TransfTrigger>("Transf");
		items.Yinshen = Pickup<InvisibleTrigger>("Yinshen");
		InvisibleTrigger invisible = items.Yinshen.GetComponent<InvisibleTrigger>();
		invisible.motoArr = Materials();
		invisible.wArr = Materials();
		invisible.sArr = Materials();
		invisible.qishouArr = Materials();

		GameObject gold = Make("Gold");
		Add<GUITexture>(gold).pixelInset = new Rect(0, 0, 20, 20);
		Add<GoldSprite>(gold);
		Engine.Prefab(gold);
		for (int i = 0; i < 6; i++)
		{
			GameObject coin = Make("Coin" + i, null, 1, 2, 400 + i * 30, "Coin");
			CoinTrigger trigger = Add<CoinTrigger>(coin);
			trigger.id = i;
			trigger.goldSprite = gold;
			Add<Move>(coin).isEnermy = false;
			Add<PowerupMegnet>(coin);
			Box(coin, 4, 4, 4, true);
			Mesh(coin);
		}
		Add<CoinInit>(Make("CoinInit"));

		GameObject debug = Make("Debug");
		Add<GUIText>(debug);
		Add<Console>(debug);
		Add<ObjectFllow>(Make("RailL")).target = player;
		GameObject ramp = Make("Ramp", null, 1, 0, 400);
		Box(ramp, 10, 2, 10, true);
		Add<RailTrigger>(ramp);
		GameObject camera = Make("Main Camera", null, 0, 10, -60, "MainCamera");
		Add<Camera>(camera);
		Add<ObjectFllow>(camera).target = player;
	}

	static void Hud(GameObject police)
	{
		GameObject ui = Make("UI");
		MainGameUI hud = Add<MainGameUI>(ui);
		Add<AudioSource>(ui);
		Add<ButtonSoundManger>(ui);
		GameObject main = hud.mainGamePanel = Make("MainGamePanel", ui);
		hud.score_label = Label("Score", main);
		hud.time_label = Label("Time", main);
		hud.coin_label = Label("Coins", main);
		hud.speed_label = Label("Speed", main);
		hud.left_Fill = Fill("LeftGauge", main);
		hud.right_Fill = Fill("RightGauge", main);
		hud.life_Fill = Fill("LifeGauge", main);
		GameObject music = Make("Music_Button", main);
		Make("Background", music);
		Make("SlicedSprite", music);
		hud.itemIcon1 = Make("YinshenIcon", main);
		hud.itemIcon2 = Make("XitieIcon", main);
		hud.itemIcon3 = Make("JiasuIcon", main);
		hud.itemIcon4 = Make("BianshenIcon", main);
		hud.itemIcon5 = Make("TransfIcon", main);
		hud.touchTips = Make("TouchTips", main);
		hud.hurtScreen = Make("HurtScreen", main);
		hud.pausePanel = Make("PausePanel", ui);
		hud.rankListPanel = Make("RankListPanel", ui, 480);
		hud.readyPanel = Make("ReadyPanel", ui);
		GameObject over = hud.gameOverPanel = Make("GameOverPanel", ui);
		over.SetActive(false);
		GameOverUI overUI = Add<GameOverUI>(over);
		overUI.score_label = Label("OverScore", over);
		overUI.hScore_label = Label("OverHighScore", over);
		overUI.dis_label = Label("OverDistance", over);
		overUI.time_label = Label("OverTime", over);
		overUI.coin_label = Label("OverCoins", over);
		hud.police = police;
	}

	/// <summary>A road segment of 100 units, "start" and "end" at its two ends.</summary>
	static GameObject Road(string name)
	{
		GameObject road = Make(name);
		Add<SmoothMove>(road);
		Make("start", road, 0, 0, -50);
		Make("end", road, 0, 0, 50);
		return Engine.Prefab(road);
	}

	static GameObject Pickup<T>(string name) where T : Component, new()
	{
		GameObject item = Make(name, null, 0, 0, 0, "Item");
		Add<T>(item);
		Add<PowerupMove>(item);
		Add<ItemInit>(item);
		Box(item, 10, 10, 10, true);
		Mesh(item);
		return Engine.Prefab(item);
	}

	// The see-through set that invisibility swaps in, one material a car.
	static Material[] Materials()
	{
		return new[] { Blank("Transparent/Diffuse"), Blank("Transparent/Diffuse"), Blank("Transparent/Diffuse"), Blank("Transparent/Diffuse") };
	}

	static void SdkTest()
	{
		GameObject camera = Make("Main Camera", null, 0, 0, 0, "MainCamera");
		Add<Camera>(camera);
		Add<JoyUnitySdkDemo>(camera);
	}

	static void Inventory()
	{
		InvDatabase db = Add<InvDatabase>(Make("Database"));
		GameObject sword = Engine.Prefab(Make("SwordModel"));
		GameObject axe = Engine.Prefab(Make("AxeModel"));
		db.items.Add(new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, maxItemLevel = 5, attachment = sword });
		db.items.Add(new InvBaseItem { id = 2, name = "Axe", slot = InvBaseItem.Slot.Weapon, maxItemLevel = 5, attachment = axe });
		db.items.Add(new InvBaseItem { id = 3, name = "Shield", slot = InvBaseItem.Slot.Shield, maxItemLevel = 5 });

		GameObject character = Make("Character");
		InvEquipment equipment = Add<InvEquipment>(character);
		Add<EquipItems>(character).itemIDs = new[] { 1, 3 };
		Add<InvAttachmentPoint>(Make("WeaponPoint", character, 0, 1, 0)).slot = InvBaseItem.Slot.Weapon;
		Add<EquipRandomItem>(Make("EquipButton")).equipment = equipment;

		UIItemStorage storage = Add<UIItemStorage>(Make("Storage"));
		storage.Replace(0, new InvGameItem(2, db.items[1]));
		GameObject equipmentSlot = Make("EquipmentSlot");
		UIEquipmentSlot weaponSlot = Add<UIEquipmentSlot>(equipmentSlot);
		weaponSlot.equipment = equipment;
		weaponSlot.slot = InvBaseItem.Slot.Weapon;
		weaponSlot.label = Label("EquipmentLabel", equipmentSlot);
		GameObject storageSlot = Make("StorageSlot");
		UIStorageSlot slot = Add<UIStorageSlot>(storageSlot);
		slot.storage = storage;
		slot.label = Label("StorageLabel", storageSlot);
	}
}
