// The host's part that Unity plays: builds each scene from the game's own classes, as a scene file would,
// and plays it on the stand-in's player loop at 60 frames a second, with the player's steps from the
// command line. Settings (name=value) apply at once; the scene starts at the first step (verb:argument).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Heyzap;

/// <summary>
/// Shared state lives in static fields that each Main call resets, so one process can play several
/// runs in a row, as the tests do.
/// </summary>
public static class Host {

	/// <summary>
	/// first holds the scene name until the first scene-playing step loads it, and is null after
	/// that. policy is read only when Menu builds GBNHZinit, so a policy= setting must come before
	/// the first step to reach the first Menu.
	/// </summary>
	static string first, policy;
	/// <summary>
	/// Obj deactivates every object it creates, so adding components doesn't fire Awake before the
	/// scene's fields are wired. Objects meant to start active are queued here, and Build activates
	/// them in creation order once the whole scene exists.
	/// </summary>
	static List<GameObject> awake = new List<GameObject> ();

	public static void Main (string[] args) {
		if (args.Length == 0) {
			Console.WriteLine ("usage: Loading|Menu|Level1|Level2|Level21|LastLevel [setting=value ...] [step:argument ...] (see README.md)");
			return;
		}
		StandIn.Reset ();
		StandIn.buildScene = Build;
		first = args[0];
		policy = string.Empty;
		foreach (string a in args.Skip (1))
			Step (a);
		// The closing print also loads the scene if no step did, so a run given only a scene name
		// still plays one frame and prints it.
		Step ("print");
	}

	public static void Step (string a) {
		string[] p = a.Split (new[] { '=', ':' }, 2);
		string v = p.Length > 1 ? p[1] : string.Empty;
		// Only the scene-playing verbs load the pending scene, so every setting before them
		// applies before the scene is built. One frame is played right after the load so that
		// Start has run before the step acts.
		if (first != null && new[] { "wait", "click", "key", "trigger", "collide", "print" }.Contains (p[0])) {
			StandIn.Load (first);
			first = null;
			Frame ();
		}
		switch (p[0]) {
		case "company": Application.companyName = v; break;
		case "product": Application.productName = v; break;
		case "bundle": Application.bundleIdentifier = v; break;
		case "policy": policy = v; break;
		case "nofill": HZIncentivizedAd.noFill = true; break;
		case "closeearly": HZIncentivizedAd.closedEarly = true; break;
		case "screen":
			// The value is read as WIDTHxHEIGHT, for example "1600x1200" gives 1600 and 1200.
			string[] size = v.Split ('x');
			Screen.SetResolution (int.Parse (size[0]), int.Parse (size[1]), true);
			break;
		case "wait":
			// Seconds become whole frames at 60 a second: wait:5.5 plays 330 frames and wait:0.6
			// plays 36. The invariant culture makes "0.6" parse the same under every locale.
			for (int n = (int) Math.Round (float.Parse (v, CultureInfo.InvariantCulture) * 60); n > 0; n--)
				Frame ();
			break;
		case "click":
			// Takes the first object with that name, active or not; StandIn.Click then ignores the
			// click unless the button is interactable and its object active. The frame after the
			// click lets the click's effects run through Start and Update.
			StandIn.Click (StandIn.scene.First (o => o.name == v).GetComponent<Button> ());
			Frame ();
			break;
		case "key":
			// The name must match a KeyCode member, such as "U". PlayFrame clears pressed keys
			// after Update, so the key reads as down for this one frame only.
			StandIn.Press ((KeyCode) Enum.Parse (typeof (KeyCode), v));
			Frame ();
			break;
		case "trigger":
		case "collide":
			// The target is the first active object with that tag. Every other active object with
			// a Collider receives the message. The scene is copied first so handlers may create or
			// destroy objects during the loop.
			GameObject other = GameObject.FindGameObjectWithTag (v);
			foreach (GameObject o in StandIn.scene.ToList ())
				if (o != other && o.activeSelf && o.GetComponent<Collider> () != null) {
					if (p[0] == "trigger")
						o.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
					else
						o.SendMessage ("OnCollisionEnter", new Collision { gameObject = other });
				}
			Frame ();
			break;
		case "print": Print (); break;
		// Any other name becomes an integer PlayerPref, for example "YourMoney=600" sets YourMoney
		// to 600.
		default: PlayerPrefs.SetInt (p[0], int.Parse (v)); break;
		}
	}

	static void Frame () {
		// Every frame is a fixed 1/60 s, so timings in steps and tests are exact frame counts.
		StandIn.PlayFrame (1 / 60f);
	}

	// What a player would see: each active object with its text, fill, button and where the game moved it.
	static void Print () {
		// Prints the time as unscaled time, so a paused game (timeScale 0) still shows how long it
		// has run.
		Console.WriteLine ("== " + Application.loadedLevelName + " at " + Time.unscaledTime.ToString ("0.00", CultureInfo.InvariantCulture) + " s");
		foreach (GameObject o in StandIn.scene.Where (o => o.activeSelf)) {
			string s = o.name;
			Text text = o.GetComponent<Text> ();
			Image image = o.GetComponent<Image> ();
			Button button = o.GetComponent<Button> ();
			if (text != null)
				s += " \"" + text.text + "\"";
			if (image != null && image.enabled)
				s += " fill " + image.fillAmount.ToString ("0.00", CultureInfo.InvariantCulture);
			if (button != null)
				s += button.interactable ? " [button]" : " [button, locked]";
			// Position and scale are printed only when they differ from the origin and from (1, 1,
			// 1), so untouched objects print just their name.
			if (!o.transform.position.Equals (new Vector3 ()))
				s += " at " + o.transform.position;
			if (!o.transform.localScale.Equals (new Vector3 (1, 1, 1)))
				s += " scale " + o.transform.localScale;
			Console.WriteLine ("  " + s);
		}
		foreach (KeyValuePair<string, int> pref in StandIn.prefs)
			Console.WriteLine ("  PlayerPrefs " + pref.Key + " = " + pref.Value);
	}

	// Builds the named scene inactive, then activates it as a loaded scene is.
	static void Build (string name) {
		switch (name) {
		case "Loading": Loading (); break;
		case "Menu": Menu (); break;
		case "Level1": Level1 (); break;
		case "Level2": Level2 (); break;
		case "Level21": Level21 (); break;
		case "LastLevel": LastLevel (); break;
		default: throw new ArgumentException ("no scene " + name);
		}
		// Activating only after the whole scene exists lets each Awake see every reference the
		// builder set. Clearing the queue keeps a later load from reactivating this scene's
		// objects.
		foreach (GameObject o in awake)
			o.SetActive (true);
		awake.Clear ();
	}

	/// <summary>
	/// With active false the object stays inactive, and its behaviours stay unawakened, until the
	/// game's own code calls SetActive(true).
	/// </summary>
	static GameObject Obj (string name, bool active = true) {
		GameObject o = new GameObject (name);
		o.SetActive (false);
		if (active)
			awake.Add (o);
		return o;
	}

	static GameObject[] Objs (string name, int count, bool active) {
		// Names get the index appended from 0: Objs("Rocket", 5, …) makes Rocket0 through Rocket4.
		return Enumerable.Range (0, count).Select (i => Obj (name + i, active)).ToArray ();
	}

	static T Add<T> (string name, bool active = true) where T : Component, new () {
		return Obj (name, active).AddComponent<T> ();
	}

	/// <summary>
	/// A button made with interactable false ignores clicks until the game's code opens it.
	/// </summary>
	static Button OnClick (GameObject o, UnityAction call, bool interactable = true) {
		Button b = o.AddComponent<Button> ();
		b.onClick.AddListener (call);
		b.interactable = interactable;
		return b;
	}

	static Button Btn (string name, UnityAction call, bool interactable = true) {
		return OnClick (Obj (name), call, interactable);
	}

	static GameObject Reward (string name, int rewardType) {
		GBNHZbtnReward reward = Add<GBNHZbtnReward> (name);
		reward.rewardType = rewardType;
		// The loading text starts inactive. The reward's OnClick shows it, and EndLoading hides it
		// again.
		reward.loading = Add<Text> (name + "Loading", false).gameObject;
		reward.loading.AddComponent<LoadingAnim> ().texts = new[] { "Loading", "Loading.", "Loading..", "Loading..." };
		OnClick (reward.gameObject, reward.OnClick);
		return reward.gameObject;
	}

	static void Tagged (string tag, Vector3 position) {
		// The object is named after its tag, and its Collider is what lets trigger and collide
		// steps find it.
		GameObject o = Obj (tag);
		o.tag = tag;
		o.transform.position = position;
		o.AddComponent<Collider> ();
	}

	static void Loading () {
		FakeLoading loading = Add<FakeLoading> ("Loading");
		loading.ProgressBar = Add<Image> ("ProgressBar");
		loading.Progress = Add<Text> ("Progress");
		Add<Text> ("Dots").gameObject.AddComponent<LoadingAnim> ().texts = new[] { ".", "..", "..." };
	}

	static void Menu () {
		Shop shop = Add<Shop> ("Shop");
		shop.Rockets = Objs ("Rocket", 5, false);
		foreach (GameObject rocket in shop.Rockets)
			rocket.AddComponent<SpinFree> ().spin = true;
		shop.PriceT = Add<Text> ("Price");
		shop.Money = Add<Text> ("Money");
		shop.RocketName = Add<Text> ("RocketName");
		shop.Purchased = Obj ("Purchased", false);
		shop.ComplexStaff = Obj ("ComplexStaff");
		shop.NextButton = Btn ("NextRocket", shop.NextRocket).gameObject;
		shop.PreviusButton = Btn ("PreviusRocket", shop.PreviusRocket).gameObject;
		Btn ("Buy", shop.Buy);
		GameObject shopPanel = Obj ("ShopPanel", false);
		// After EnterShop toggles shop.InShop, the panel is set to match it.
		Btn ("EnterShop", () => { shop.EnterShop (); shopPanel.SetActive (shop.InShop); });

		RateAs rate = Add<RateAs> ("RatePanel", false);
		rate.starsOn = Objs ("StarOn", 5, false);
		rate.starsOff = Objs ("StarOff", 5, true);
		for (int n = 1; n <= 5; n++) {
			// Copies n so each lambda keeps its own count from 1 to 5. Capturing n itself would
			// make every star button rate 6 after the loop ends.
			int stars = n;
			Btn ("Star" + n, () => rate.RateAsButton (stars));
		}
		Btn ("Rate", () => rate.gameObject.SetActive (true));
		// Close resets InShop itself and hides both panels, whichever of them is open.
		Button close = Btn ("Close", () => { shop.InShop = false; shopPanel.SetActive (false); rate.gameObject.SetActive (false); });
		ShowHide showHide = Add<ShowHide> ("ShowHide");
		showHide.menu = new[] { shopPanel, rate.gameObject };
		showHide.btns = new[] { close.gameObject };

		// The policy is copied into the scene at build time; GBNHZinit's Awake publishes it when
		// Build activates the object.
		Add<GBNHZinit> ("GBNHZinit").urlPolicy = policy;
		BtnUrl policyUrl = Add<BtnUrl> ("Policy");
		OnClick (policyUrl.gameObject, policyUrl.OpenPolicy);
		BtnUrl store = Add<BtnUrl> ("Store");
		OnClick (store.gameObject, store.OpenGameURL);
		BtnUrl moreGames = Add<BtnUrl> ("MoreGames");
		moreGames.isMoreGames = true;
		OnClick (moreGames.gameObject, moreGames.OpenGameURL);
		ButtonYouTube youTube = Add<ButtonYouTube> ("YouTube");
		OnClick (youTube.gameObject, youTube.OpenUrlYouTube);
		Resizer resizer = Add<Resizer> ("Resizer");
		resizer.btn = new[] { policyUrl.gameObject, store.gameObject, moreGames.gameObject, youTube.gameObject };
		for (int i = 0; i < 4; i++)
			resizer.btn[i].transform.position = new Vector3 (-300 + 200 * i, -250, 0);
		Reward ("Coins", 0);

		Add<OneAudienceStart> ("OneAudienceStart");
		Add<OneAudienceUnity> ("OneAudience");
		GameObject camera = Obj ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<LODcam> ();
		MeshFilter model = Add<MeshFilter> ("Model");
		// Only sharedMesh is set. MeshFilter.mesh makes a copy on its first read, so changes
		// through mesh leave these vertices untouched.
		model.sharedMesh = new Mesh { vertices = new[] { new Vector3 (1, 0, 0), new Vector3 (0, 1, 2) } };
		model.gameObject.AddComponent<RotatePivot180> ();
		Add<Destroyer> ("Effect");
	}

	// Each level's CanvasGame, and the retry video that ShowHide shows while the lose panel is open.
	static void Canvas () {
		GameManager manager = Add<GameManager> ("CanvasGame");
		manager.WinPanel = Obj ("WinPanel", false);
		manager.LosePanel = Obj ("LosePanel", false);
		ShowHide showHide = Add<ShowHide> ("ShowHide");
		showHide.menu = new[] { manager.LosePanel };
		// The retry reward button is the only button ShowHide manages here.
		showHide.btns = new[] { Reward ("Retry", 1) };
	}

	static void Level1 () {
		Canvas ();
		// The level controller sits on an object named Main Camera that has no Camera component
		// and no MainCamera tag, so Camera.main does not find it.
		Level1Controller level = Add<Level1Controller> ("Main Camera");
		level.transform.position = new Vector3 (0, 2, -20);
		level.gameObject.AddComponent<LookAtObject> ();
		level.UFO = Objs ("UFO", 5, false).Select (o => o.transform).ToArray ();
		level.soundUFO = Add<AudioSource> ("SoundUFO");
		level.soundUFO.enabled = false;
		level.Polosa = Add<Image> ("Polosa");
		level.Staff = Obj ("Staff");
		// EngineStart starts locked; the level's own code decides when a click may reach UFOStart.
		level.EngineStart = Btn ("EngineStart", level.UFOStart, false);
	}

	static void Level2 () {
		Canvas ();
		Level2Controller level = Add<Level2Controller> ("Level2");
		level.Bar = Add<Image> ("Bar");
		// Builds 17 locked buttons, Step0 to Step16, and every one calls the same NextStep.
		level.NextStepB = Enumerable.Range (0, 17).Select (i => Btn ("Step" + i, level.NextStep, false)).ToArray ();
		level.Rocket = Objs ("Rocket", 5, false);
		level.RocketB = Objs ("RocketB", 5, false);
		level.MegaTimerMax = 3;
		level.MegaTimerMin = -1.5f;
		level.NextStepToWin = 4;
		level.NextStepToWinTimer = 2;
	}

	static void Level21 () {
		Canvas ();
		Level21Controller level = Add<Level21Controller> ("Ship");
		// The ship needs a Collider for trigger and collide steps to reach it.
		level.gameObject.AddComponent<Collider> ();
		level.OilLeak = Obj ("OilLeak");
		level.strelka = Obj ("Strelka");
		level.Antenna = Objs ("Antenna", 2, true);
		level.StartEngine = Btn ("StartEngine", level.Opened, false);
		Tagged ("Station", new Vector3 (0, 0, 50));
		Tagged ("Earth", new Vector3 (0, -100, 0));
	}

	static void LastLevel () {
		Canvas ();
		LastLevelController level = Add<LastLevelController> ("LastLevel");
		level.gameObject.AddComponent<Collider> ();
		level.Rocket = Objs ("Rocket", 5, false);
		level.Polosa = Add<Image> ("Polosa");
		level.EngineStart = Btn ("EngineStart", level.ParachutOn, false);
		level.Parachut = Obj ("Parachut");
		// The parachute starts at zero scale, so Print shows "scale (0.00, 0.00, 0.00)" until the
		// level's code grows it.
		level.Parachut.transform.localScale = new Vector3 (0, 0, 0);
		level.LastTimer = 5;
		level.strelka = Obj ("Strelka");
		Tagged ("Earth", new Vector3 (0, -100, 0));
	}
}
