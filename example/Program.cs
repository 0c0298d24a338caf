// A console host that does the engine's part and no more. It builds the menu (build index 1)
// and the gameplay scene (build index 2) in code, from the scripts' fields and tag lookups, with blank
// placeholders for art; loads the menu; and reads commands from standard input, running frames between them.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Build indices of the two scenes; Begin registers a builder under each, and Host.Start loads
	/// index 1 first.
	/// </summary>
	public const int Menu = 1, Gameplay = 2;
	const string Help = "commands: click OBJECT METHOD [NUMBER], touch OBJECT OTHER, wait SECONDS, show OBJECT, quit";

	public static void Main ()
	{
		// The menu is built and has had one frame, so its scripts have run Awake, OnEnable and
		// Start before the first command arrives.
		Begin ();
		Console.WriteLine (Help);
		string line;
		// Quit is tested before each read, so quit or Application.Quit ends the loop at once; end
		// of input, a null line, ends it too.
		while (!Host.Quit && (line = Console.ReadLine ()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine ("> " + line);
			Execute (line);
		}
	}

	/// <summary>Registers both scenes and loads the menu, as the engine does at launch.</summary>
	public static void Begin ()
	{
		Host.Scenes[Menu] = BuildMenu;
		Host.Scenes[Gameplay] = BuildGameplay;
		Host.Start (Menu);
		Host.Frame ();
	}

	/// <summary>One command; a frame runs after each, and wait runs frames for its seconds.</summary>
	public static void Execute (string line)
	{
		// Empty entries are dropped, so repeated spaces don't shift the words; a blank line gives
		// no words and returns before any frame runs.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		if (w[0] == "click" && (w.Length == 3 || w.Length == 4)) Click (w[1], w[2], w.Length == 4 ? w[3] : null);
		else if (w[0] == "touch" && w.Length == 3) Touch (w[1], w[2]);
		else if (w[0] == "show" && w.Length == 2) Show (Named (w[1]), "");
		else if (w[0] == "wait" && w.Length == 2 && float.TryParse (w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
		{
			// wait runs its own frames and returns, skipping the frame below: wait 0.5 rounds 0.5
			// / (1/60) to 30 frames, and wait 0 still runs one.
			Host.Run (seconds);
			return;
		}
		else if (w[0] == "quit") Host.Quit = true;
		else Console.WriteLine (Help);
		// Every other command, bad ones and quit included, is followed by one frame, so a Destroy
		// or scene load it queued takes effect before the next command.
		Host.Frame ();
	}

	/// <summary>The object so named, active ones first.</summary>
	public static GameObject Named (string name)
	{
		// false sorts before true, so active objects come first, and the stable sort keeps
		// creation order among equals; of the many objects named Lock, for instance, the earliest
		// active one is picked.
		GameObject found = Host.Objects.Where (o => o.name == name).OrderBy (o => !o.activeInHierarchy).FirstOrDefault ();
		if (found is null) Console.WriteLine ("no object named " + name);
		return found;
	}

	/// <summary>Calls a public method of a script on the object, as a UI button's onClick would.</summary>
	static void Click (string name, string method, string number)
	{
		GameObject target = Named (name);
		if (target is null) return;
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour> ())
		{
			// Only public instance methods count; the first script with a method of that name is
			// called, and the return below keeps later scripts from being tried.
			MethodInfo m = script.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance);
			if (m == null) continue;
			ParameterInfo[] p = m.GetParameters ();
			// Only the first parameter is filled, converted from the text with invariant culture,
			// so click X M 3 passes 3 to an int parameter; a missing number fails that conversion,
			// and errors thrown inside the method arrive wrapped, hence the inner exception's
			// message.
			try { m.Invoke (script, p.Length == 0 ? null : new[] { Convert.ChangeType (number, p[0].ParameterType, CultureInfo.InvariantCulture) }); }
			catch (Exception e) { Debug.LogError ((e.InnerException ?? e).Message); }
			return;
		}
		Console.WriteLine ("no method " + method + " on " + name);
	}

	/// <summary>OTHER's collider meets OBJECT's: a trigger if either is one, else a collision.</summary>
	static void Touch (string name, string otherName)
	{
		// The second name is looked up only when the first was found, so one missing name prints
		// one message.
		GameObject a = Named (name), b = a is null ? null : Named (otherName);
		if (b is null) return;
		Collider ca = a.GetComponent<Collider> (), cb = b.GetComponent<Collider> ();
		// Only the first Collider of each object is checked; if either side fails any test,
		// neither side gets a callback.
		if (!a.activeInHierarchy || !b.activeInHierarchy || !ca || !cb || !ca.enabled || !cb.enabled)
			Console.WriteLine (name + " and " + otherName + " can't touch");
		else if (ca.isTrigger || cb.isTrigger)
		{
			a.SendMessage ("OnTriggerEnter", cb);
			b.SendMessage ("OnTriggerEnter", ca);
		}
		else
		{
			a.SendMessage ("OnCollisionEnter", new Collision (b));
			b.SendMessage ("OnCollisionEnter", new Collision (a));
		}
	}

	/// <summary>Whether the object is active, as the player sees it; its children, active in it or not.</summary>
	static void Show (GameObject o, string indent)
	{
		if (o is null) return;
		Text text = o.GetComponent<Text> ();
		// The top object reports whether the player sees it; below it each child reports only its
		// own flag, so an active child under an inactive parent still prints active.
		bool active = indent == "" ? o.activeInHierarchy : o.activeSelf;
		Console.WriteLine (indent + o.name + (active ? " active" : " inactive") + (text ? ": " + text.text : ""));
		for (int i = 0; i < o.transform.childCount; i++) Show (o.transform.GetChild (i).gameObject, indent + "  ");
	}

	/// <summary>
	/// The builders run while Host.building is set, so SetActive here only stores the flag and no
	/// script wakes until Load activates the finished scene.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject o = new GameObject (name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.SetActive (active);
		return o;
	}

	static Text Label (string name, GameObject parent)
	{
		return Make (name, parent).AddComponent<Text> ();
	}

	/// <summary>
	/// The collider is added before T; passing false gives a solid collider, which makes Touch send
	/// OnCollisionEnter instead of OnTriggerEnter.
	/// </summary>
	static T Trigger<T> (GameObject o, bool isTrigger = true) where T : Component, new ()
	{
		o.AddComponent<BoxCollider> ().isTrigger = isTrigger;
		return o.AddComponent<T> ();
	}

	static void BuildMenu ()
	{
		// Tagged so it can be found by tag; its one child, Effects, is child 0, which
		// PlayOneShotSounds plays through.
		GameObject sound = Make ("SoundManager", tag: "SoundManager");
		SoundManager sounds = sound.AddComponent<SoundManager> ();
		sound.AddComponent<AudioSource> ();
		Make ("Effects", sound).AddComponent<AudioSource> ();
		sounds.BgSound = new AudioClip { name = "BgSound" };
		sounds.click = new AudioClip { name = "Click" };
		sounds.attack = new AudioClip { name = "Attack" };

		// Any non-empty ids work with the ad stubs: an AdMob load succeeds with a non-empty unit
		// id, and Unity Ads is ready once given a non-empty game id.
		AdsManager ads = Make ("AdsManager").AddComponent<AdsManager> ();
		ads.androidAdmobAppId = "admob-app";
		ads.androidAdmobBannerRectangle = "admob-rectangle";
		ads.androidAdmobCustom1 = "admob-top-left";
		ads.androidAdmobCustom2 = "admob-top-right";
		ads.androidAdmobInterstitial = "admob-interstitial";
		ads.androidUnityId = "unity-game";
		ads.SDK_KEY = "applovin-key";

		GameObject menu = Make ("MenuCanvas");
		MainMenuManager main = menu.AddComponent<MainMenuManager> ();
		main.soundon = Make ("SoundOn", menu, active: false);
		main.soundoff = Make ("SoundOff", menu, active: false);
		main.exitdialog = Make ("ExitDialog", menu, active: false);

		GameObject canvas = Make ("DogSelection", active: false);
		DogSelectionManager shop = canvas.AddComponent<DogSelectionManager> ();
		shop.dogSelectionCanvas = canvas;
		shop.menuCanvas = menu;
		shop.selectedDogArray = new GameObject[5];
		shop.selectedDogPanel = new GameObject[5];
		// Five dogs, each with an inactive model and panel; every panel but the first has an
		// active Lock child.
		for (int i = 0; i < 5; i++)
		{
			shop.selectedDogArray[i] = Make ("Dog" + i, canvas, active: false);
			shop.selectedDogArray[i].AddComponent<DogRotationLevlScript> ();
			shop.selectedDogPanel[i] = Make ("DogPanel" + i, canvas, active: false);
			Make ("Lock", shop.selectedDogPanel[i], active: i > 0);
		}
		shop.nextBtn = Make ("NextDog", canvas);
		shop.backBtn = Make ("BackDog", canvas);
		shop.lockSprite = Make ("LockSprite", canvas);
		shop.Play = Make ("PlayButton", canvas);
		shop.textPannel = Make ("TextPanel", canvas, active: false);
		Label ("Message", shop.textPannel);
		shop.getcoinButton = Make ("GetCoinsButton", canvas, active: false);
		shop.noAdsButton = Make ("NoAdsButton", canvas, active: false);
		shop.coinText = Label ("Coins", canvas);
		shop.adsPanel = Make ("AdsPanel", canvas, active: false);
		shop.adsSuccessful = Make ("AdsSuccessful", shop.adsPanel);
		shop.adsFail = Make ("AdsFail", shop.adsPanel);

		shop.levelSelectionCanvas = Make ("LevelSelection", active: false);
		shop.levelSelectionCanvas.AddComponent<LevelSelectionManager> ();
		shop.AllLevls = new GameObject[10];
		// Ten level buttons with IDs 1 to 10, matching the ten rewards and level prefabs of the
		// gameplay scene; each has an active Lock and an inactive Chosen child.
		for (int i = 0; i < 10; i++)
		{
			GameObject button = shop.AllLevls[i] = Make ("Level" + (i + 1), shop.levelSelectionCanvas);
			button.AddComponent<LevelLockingCheck> ().ID = i + 1;
			button.AddComponent<Button> ();
			Make ("Lock", button);
			Make ("Chosen", button, active: false);
		}
		shop.LOADING = Make ("Loading", active: false);
	}

	static void BuildGameplay ()
	{
		GameObject manager = Make ("GameManager", tag: "Manager");
		manager.AddComponent<GameManager> ();
		LevelSpawningManager spawner = manager.AddComponent<LevelSpawningManager> ();
		// reward[i] is (i + 1) * 100, so level 1 pays 100 and level 10 pays 1000.
		manager.AddComponent<LevelManger> ().reward = Enumerable.Range (1, 10).Select (n => n * 100).ToArray ();
		manager.AddComponent<ObjectiveHandler> ();
		Player_Controller_Manger drive = manager.AddComponent<Player_Controller_Manger> ();
		manager.AddComponent<Constants> ();

		// The level prefabs, kept out of play under an inactive holder.
		GameObject prefabs = Make ("Prefabs", active: false);
		// Everything under the inactive holder is never woken and is skipped by Find and
		// FindGameObjectWithTag; Blood is the one Effect shared by all ten thieves.
		GameObject blood = Make ("Blood", prefabs);
		spawner.levels = new LevelData[10];
		// Level n places its thief at x = n * 10, z = 50, its bag at x = -n * 10, z = 20, and its
		// waypoints at z = 80 and 120.
		for (int n = 1; n <= 10; n++)
		{
			GameObject level = Make ("Level" + n, prefabs);
			spawner.levels[n - 1] = level.AddComponent<LevelData> ();
			GameObject thief = Make ("Thief", level, "Enemy");
			thief.transform.position = new Vector3 (n * 10, 0, 50);
			thief.AddComponent<NavMeshAgent> ();
			Make ("ThiefModel", thief).AddComponent<Animator> ();
			DamageManager health = Trigger<DamageManager> (thief, false);
			health.Effect = blood;
			health.CanDestroy = true;
			health.HitSound = new[] { new AudioClip { name = "Hit" } };
			thief.AddComponent<bl_MiniMapItem> ();
			thief.AddComponent<ApplyDemage> ();
			// Only levels 3, 5 and 6 have a bag tagged Proof with SecretOne set; the other bags
			// are untagged.
			bool secret = n == 3 || n == 5 || n == 6;
			GameObject bag = Make ("Bag", level, secret ? "Proof" : "Untagged");
			bag.transform.position = new Vector3 (-n * 10, 0, 20);
			Trigger<SecretBag> (bag).SecretOne = secret;
			WaypointReached first = Trigger<WaypointReached> (Make ("Waypoint1", level));
			WaypointReached second = Trigger<WaypointReached> (Make ("Waypoint2", level));
			first.transform.position = new Vector3 (n * 10, 0, 80);
			second.transform.position = new Vector3 (n * 10, 0, 120);
			// The two waypoints point at each other, and only the second is marked last.
			first.nextDestination = second.gameObject;
			second.nextDestination = first.gameObject;
			second.isLastPoint = true;
			GameObject gang = Make ("Gang", level);
			gang.AddComponent<Animator> ();
			gang.AddComponent<GangThief> ().time = 3f;
		}

		GameObject ui = Make ("UIManager", tag: "UIManager");
		UIManagerObject panels = ui.AddComponent<UIManagerObject> ();
		panels.changetoDrive = Make ("ChangeToDrive", ui);
		panels.changetoDrive.AddComponent<TweenScale> ().enabled = false;
		Make ("DriveHint", panels.changetoDrive, active: false);
		Make ("DriveHand", panels.changetoDrive, active: false);
		panels.levelComplete = Make ("LevelComplete", ui, active: false);
		LevelCompleteScript complete = panels.levelComplete.AddComponent<LevelCompleteScript> ();
		complete.textReward = Label ("Reward", panels.levelComplete);
		complete.nextbutton = Make ("NextButton", panels.levelComplete);
		Make ("ReplayButton", panels.levelComplete);
		panels.levelFail = Make ("LevelFail", ui, active: false);
		panels.joystickTutorial = Make ("JoystickTutorial", ui);
		panels.sniffTutorial = Make ("SniffTutorial", ui, active: false);
		panels.barkTutorial = Make ("BarkTutorial", ui, active: false);
		panels.attackTutorial = Make ("AttackTutorial", ui, active: false);

		GameObject canvas = Make ("MainCanvas", tag: "MainCanvas");
		GameObject hud = Make ("HUD", canvas);
		Image healthBar = Make ("HealthBar", hud).AddComponent<Image> ();
		drive.controls = Make ("Controls", hud);

		GameObject player = Make ("Player", tag: "Player");
		player.transform.position = new Vector3 (0, 0, -10);
		// The player gets a trigger collider, so touching it with anything sends OnTriggerEnter to
		// both sides.
		PlayerController dog = Trigger<PlayerController> (player);
		dog.policeMan = Make ("PoliceMan", player, active: false);
		player.AddComponent<Animator> ();
		player.AddComponent<PlayerAnimationController> ();
		DamageManager life = player.AddComponent<DamageManager> ();
		life.HealthBar = healthBar;
		life.HitSound = new AudioClip[0];
		drive.player = player;
		drive.vehicle = Make ("Vehicle", active: false);

		GameObject arrow = Make ("Arrow", tag: "Arrow");
		arrow.AddComponent<ArrowThiefPointer> ();
		Make ("ArrowModel", arrow, active: false);
		GameObject proofArrow = Make ("ProofArrow", tag: "ProofArrow");
		proofArrow.AddComponent<ArrowPointer> ();
		Make ("ProofArrowModel", proofArrow, active: false);

		Trigger<ForwardTutorialScript> (Make ("TutorialTrigger"));
		Make ("SecondaryCamera").AddComponent<SecondaryCamera> ();
		GameObject cinematic = Make ("CinematicCam", tag: "CinematicCam");
		Trigger<NavMeshAgent> (cinematic, false);
		CamWayPointController[] points = new CamWayPointController[3];
		// Three camera points at height 10 and z = 0, 20 and 40, each pointing to the next; the
		// third is flagged as last.
		for (int i = 0; i < 3; i++)
		{
			points[i] = Trigger<CamWayPointController> (Make ("CamPoint" + (i + 1)));
			points[i].transform.position = new Vector3 (0, 10, i * 20);
			if (i > 0) points[i - 1].nextDestinationPoint = points[i].gameObject;
		}
		points[2].isLastDestination = true;
		Make ("Bullet", tag: "Bullet").AddComponent<BoxCollider> ();

		// Loading is active from the start, with time 2, and is also handed to
		// LevelCompleteScript.
		GameObject loading = Make ("Loading");
		loading.AddComponent<LoadingScript> ().time = 2f;
		complete.LOADING = loading;
	}
}
