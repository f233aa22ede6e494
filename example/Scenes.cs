using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes and prefabs as the Unity scene files would hold them. Each scene has a UI camera named
/// tk2dCamera; its UI lies 10 units in front of it.
/// </summary>
static class Scenes
{
	static Camera ui;

	public static void Build(string scene)
	{
		ui = Obj("tk2dCamera", null, 0, scene.StartsWith("Level") ? 1000 : 0, -10).AddComponent<Camera>();
		switch (scene)
		{
			case "gamecover": Cover(); break;
			case "gamesetting": Settings(); break;
			case "howtoplay": Help(); break;
			case "levelselect": LevelSelect(); break;
			case "loading": Loading(); break;
			default:
				if (scene.StartsWith("Level") && int.TryParse(scene.Substring(5), out int n) && n >= 1 && n <= 20)
					Race();
				else
					System.Console.WriteLine("no scene " + scene);
				break;
		}
	}

	public static GameObject MainPrefab()
	{
		GameObject main = new GameObject("Main");
		main.AddComponent<Main>();
		return main;
	}

	public static GameObject Warning()
	{
		GameObject warning = Obj("warmming", null, 0, 10, 10);
		warning.AddComponent<tk2dSprite>().SetSprite("game_warning");
		warning.AddComponent<Des>().effect = warning.AddComponent<AudioSource>();
		return warning;
	}

	/// <summary>Five levels deep, houseadnew on the deepest.</summary>
	public static GameObject HouseAd()
	{
		GameObject root = new GameObject("housead");
		Transform t = root.transform;
		for (int i = 1; i <= 3; i++)
			t = Obj("panel" + i, t, 0, 0).transform;
		houseadnew ad = Obj("banner", t, 0, 0).AddComponent<houseadnew>();
		ad.tempmat = new Material();
		return root;
	}

	static void Cover()
	{
		GameObject cover = UI("cover", 0, 0);
		cover.AddComponent<GameCover>();
		Button("start", 0, -5, cover, "OnStart");
		Button("setting", -20, -15, cover, "OnSetting");
		Button("help", 20, -15, cover, "OnHelp");
		Sprite("moregames", ui.transform, 35, 20, "moregames").gameObject.AddComponent<moregames>();
		Ad(1);
	}

	static void Settings()
	{
		Setting setting = UI("settings", 0, 0).AddComponent<Setting>();
		setting.music = Switch("music", 10, true);
		setting.sound = Switch("sound", -10, false);
		Button("back", -35, 20, setting.gameObject, "OnBack");
	}

	static SoundButton Switch(string name, float y, bool isMusic)
	{
		tk2dButton button = Button(name, 0, y, null, "OnClick");
		button.targetObject = button.gameObject;
		SoundButton s = button.gameObject.AddComponent<SoundButton>();
		s.isMusic = isMusic;
		s.huan = Sprite("huan", button.transform, 0, 0, "setting_huan").transform;
		s.handl = Sprite("handl", button.transform, 0, 0, "setting_handl").transform;
		return s;
	}

	static void Help()
	{
		LevelSelectCtrl pager = Pager("help", 3);
		for (int i = 0; i <= pager.max; i++)
			Sprite("page" + (i + 1), pager.level, i * 40, 0, "how to play_" + (i + 1));
	}

	/// <summary>Five levels to a page of 40 units.</summary>
	static void LevelSelect()
	{
		LevelSelectCtrl pager = Pager("levelselect", 3);
		for (int n = 1; n <= 20; n++)
		{
			tk2dButton button = Button("level" + n, (n - 1) / 5 * 40 + (n - 1) % 5 * 8 - 16, 0, null, "", pager.level);
			LevelItem item = button.gameObject.AddComponent<LevelItem>();
			item.level = n;
			item.numbertxt = Obj("number", button.transform, 0, 1).AddComponent<EasyFontTextMesh>();
			item.stars = new tk2dSprite[3];
			for (int i = 0; i < 3; i++)
				item.stars[i] = Sprite("star" + (i + 1), button.transform, i * 2 - 2, -2, "level select_nostar");
			item.levellock = Sprite("lock", button.transform, 0, 0, "level select_lock");
		}
		Ad(3);
	}

	/// <summary>A LevelSelectCtrl paging its pages 0 to max, with a page point for each and its buttons.</summary>
	static LevelSelectCtrl Pager(string name, int max)
	{
		LevelSelectCtrl pager = UI(name, 0, 0).AddComponent<LevelSelectCtrl>();
		pager.max = max;
		pager.level = UI("pages", 0, 0).transform;
		pager.plist = new tk2dSprite[max + 1];
		for (int i = 0; i <= max; i++)
			pager.plist[i] = Sprite("point" + (i + 1), pager.transform, i * 4 - max * 2, -20, i == 0 ? "how to paly_Point" : "how to paly_Point1");
		Button("left", -40, 0, pager.gameObject, "Left");
		Button("right", 40, 0, pager.gameObject, "Right");
		Button("back", -35, 20, pager.gameObject, "GoBack");
		return pager;
	}

	static void Loading()
	{
		Loading loading = UI("loading", 0, 0).AddComponent<Loading>();
		loading.loadingtxt = Obj("percent", loading.transform, 0, 5).AddComponent<EasyFontTextMesh>();
		loading.loadingbar = Obj("bar", loading.transform, 0, 0).AddComponent<tk2dSlicedSprite>();
		loading.loadingbar.SetSprite("loading_bar");
		loading.loadingbar.dimensions = new Vector2(7, 7.676f);
		Ad(2);
	}

	/// <summary>One course along +z; full throttle from the start reaches the door in time.</summary>
	static void Race()
	{
		GameRunCtrl run = new GameObject("GameRunCtrl").AddComponent<GameRunCtrl>();
		GameObject r = run.gameObject;
		run.timeTxt = UI("time", 0, 25).AddComponent<EasyFontTextMesh>();

		tk2dSprite wheel = Sprite("wheel", ui.transform, -35, -15, "game_wheel");
		wheel.gameObject.AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
		run.shipdir = wheel.gameObject.AddComponent<PanCtrl>();
		run.shipdir.UIcamera = ui;

		tk2dButton throttle = Button("throttle", 35, -15, null, "", null, 4, 8);
		run.motodir = throttle.gameObject.AddComponent<PowerCtrl>();
		run.motodir.powerbutton = throttle;
		run.motodir.image = throttle.GetComponent<tk2dSprite>();
		run.motodir.image.SetSprite("game_Handle1");
		throttle.gameObject.AddComponent<ShipCtrlor>().ctrltor = throttle;

		tk2dButton pause = Button("pause", 40, 25, r, "ShowPause");
		run.pauseImage = pause.gameObject.AddComponent<ChangeImage>();
		run.pauseImage.image = pause.GetComponent<tk2dSprite>();
		run.pauseImage.type1Id = "game_pause";
		run.pauseImage.type2Id = "game_play";
		run.pauseImage.ShowType1();
		Button("view", 30, 25, r, "ChangeView");

		run.blackBg = Sprite("blackbg", ui.transform, 0, 0, "game_black").gameObject.AddComponent<BlackBg>();
		run.pause = Menu("pausemenu", "", r, "resume", "HidePause", "retry", "ResetLevel", "levels", "LevelSelect", "home", "GoMain").AddComponent<pausemenu>();
		run.lose = Menu("losemenu", "lose_", r, "retry", "ResetLevel", "levels", "LevelSelect", "home", "GoMain").AddComponent<pausemenu>();
		GameObject win = Menu("winmenu", "win_", r, "next", "NextLevel", "retry", "ResetLevel", "levels", "LevelSelect", "home", "GoMain");
		run.winMenu = win.AddComponent<WinMenu>();
		run.winMenu.buttonlist = new[] { "next", "retry", "levels", "home" }.Select(b => GameObject.Find("win_" + b).transform).ToArray();
		run.winMenu.startlist = new GameObject[3];
		for (int i = 0; i < 3; i++)
			run.winMenu.startlist[i] = Sprite("winstar" + (i + 1), win.transform, i * 8 - 8, 10, "win_star").gameObject;
		run.winMenu.timeTxt = Obj("wintime", win.transform, 0, 4).AddComponent<EasyFontTextMesh>();

		GameObject ship = new GameObject("Ship");
		Rigidbody body = ship.AddComponent<Rigidbody>();
		body.drag = 1;
		body.angularDrag = 2;
		ship.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
		DW_BoatController boat = ship.AddComponent<DW_BoatController>();
		boat.MovementSpeed = 0;
		boat.moveAddSpeed = 30;
		boat.RotationSpeed = 1;
		boat.body = Obj("body", ship.transform, 0, 0).transform;
		boat.motosound = Obj("motor", ship.transform, 0, 0).AddComponent<AudioSource>();
		GameObject chase = Obj("shipcamera", boat.body, 0, 5, -15);
		chase.AddComponent<Camera>();
		chase.AddComponent<ShipCamera>().looktarget = ship.transform;

		Track track = new GameObject("Track").AddComponent<Track>();
		track.ship = boat;
		track.im = new Material();
		track.sp = Obj("trail", ship.transform, 0, 0, -2).AddComponent<SplineTrailRenderer>();

		GameObject winCamera = Obj("WinCamera", null, 15, 10, 900);
		winCamera.AddComponent<Camera>();
		winCamera.AddComponent<WinCamera>();

		Pickup("boost", 40);
		Pickup("slowtime", 800);
		Course("dolphin", 830, 4, true).AddComponent<Dolphin>();
		Course("fb", 860, 4, false);
		Course("danger", 890, 4, false);
		Course("door", 920, 20, true);
		foreach (float x in new float[] { -20, 20 })
		{
			GameObject wall = Course("out", 600, 1, true);
			wall.transform.position = new Vector3(x, 0, 600);
			wall.GetComponent<BoxCollider>().size = new Vector3(1, 20, 2000);
			wall.AddComponent<Renderer>();
			wall.AddComponent<Out>();
		}
		Ad(0);
	}

	static void Pickup(string name, float z)
	{
		ItemCtrl item = Course(name, z, 4, true).AddComponent<ItemCtrl>();
		item.outline = Obj("outline", item.transform, 0, 0).transform;
		item.inside = Obj("inside", item.transform, 0, 0).transform;
	}

	/// <summary>Something on the course at z; tall enough that the boat meets it while it bobs.</summary>
	static GameObject Course(string name, float z, float width, bool trigger)
	{
		GameObject g = Obj(name, null, 0, 0, z);
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(width, 12, 4);
		box.isTrigger = trigger;
		return g;
	}

	/// <summary>A panel with a button for each name and message pair, named with the prefix.</summary>
	static GameObject Menu(string name, string prefix, GameObject target, params string[] buttons)
	{
		GameObject menu = UI(name, 0, 0);
		for (int i = 0; i < buttons.Length; i += 2)
			Button(prefix + buttons[i], i * 5 - 15, -10, target, buttons[i + 1], menu.transform);
		return menu;
	}

	static void Ad(int loadtype)
	{
		new GameObject("advertisement").AddComponent<advertisement>().loadtype = loadtype;
	}

	static GameObject Obj(string name, Transform parent, float x, float y, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>An object on the UI, in front of the camera.</summary>
	static GameObject UI(string name, float x, float y) { return Obj(name, ui.transform, x, y, 10); }

	static tk2dSprite Sprite(string name, Transform parent, float x, float y, string sprite)
	{
		tk2dSprite s = (parent == ui.transform ? UI(name, x, y) : Obj(name, parent, x, y)).AddComponent<tk2dSprite>();
		s.SetSprite(sprite);
		return s;
	}

	/// <summary>A tk2dButton showing its own name, sending the message to the target when pressed.</summary>
	static tk2dButton Button(string name, float x, float y, GameObject target, string message, Transform parent = null, float width = 6, float height = 6)
	{
		GameObject g = Sprite(name, parent ?? ui.transform, x, y, name).gameObject;
		g.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
		tk2dButton button = g.AddComponent<tk2dButton>();
		button.viewCamera = ui;
		button.targetObject = target;
		button.messageName = message;
		return button;
	}
}
