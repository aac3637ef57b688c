// the start, doing unity's part: lays out the levels, plays a frame a line of input, prints the state.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public static class Levels {
	// the huds and screens that the status line names
	static string[] screens = { "GlassesHUD", "WheelchairHUD", "Controls", "RadioHUD", "PhoneHUD", "PhoneScreen", "White", "Flash", "Black" };

	static void Main() {
		Begin();
		// Each input line becomes one Play call and exactly one status line, so "wait 2" runs 100
		// frames but prints once; the loop ends when ReadLine returns null at the end of input.
		for (string line; (line = Console.ReadLine()) != null; ) {
			Play(line);
			Console.WriteLine(Status());
		}
	}

	// a fresh game: the scripts' statics reset, level 0 laid out
	public static void Begin() {
		// Sets every static field of every type in the scripts' assembly to null, which gives
		// value-type fields their default, so statics left by an earlier game do not carry over
		// (each test calls Begin).
		foreach (FieldInfo field in typeof(Game).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))) field.SetValue(null, null);
		Application.Reset();
		// LoadLevel calls this on every load: index 0 builds the bedroom and any other index the
		// hospital, and each level gets its own Singleton object, made last.
		Application.levelBuilder = level => {
			if (level == 0) Bedroom(); else Hospital();
			Make("Singleton").AddComponent<MyUnitySingleton>();
		};
		Application.LoadLevel(0);
	}

	// "wait S" runs S seconds; else each Name=value sets an axis and each word presses a button, for one frame
	public static void Play(string line) {
		// Empty entries are dropped, so a blank line yields no words and plays one frame with no
		// input, as the tests' Play("") does.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// "wait" counts only with exactly one argument: "wait 1.2" runs MathF.Round(1.2 / 0.02) =
		// 60 frames with no new presses, and a non-number there throws from float.Parse.
		if (words.Length == 2 && words[0] == "wait") {
			Application.Run(Number(words[1]));
			return;
		}
		foreach (string word in words) {
			string[] axis = word.Split('=');
			// A word that splits into exactly two parts at '=' is an axis, which holds until set
			// again, so "Vertical=0.5" keeps acting in later frames; "a=b=c" splits in three and
			// is pressed as a button.
			if (axis.Length == 2) Input.SetAxis(axis[0], Number(axis[1])); else Input.Press(word);
		}
		Application.Frame();
		// Releasing after the frame holds each word for that one frame only; axis words are
		// released too, which removes nothing.
		foreach (string word in words) Input.Release(word);
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	public static string Status() {
		string[] looks = { PickUpGlasses.look ? "Glasses" : null, Wheelchair.look ? "Wheelchair" : null, TurnOnRadio.look ? "Radio" : null, PhoneCall.look ? "Phone" : null };
		// GameObject.Find sees only active objects, so shown lists only the screens now visible,
		// and player is blank when no active Player exists.
		return $"t={Time.time:F2} level={Application.loadedLevel} start={Game.start} glasses={Glasses.on} radio={Radio.on} call={PhoneCall.call} phone={PhoneCall.phone} chair={Player.onChair}"
			+ $" player={GameObject.Find("Player")?.transform.position} look={string.Join(",", looks.Where(l => l != null))} shown={string.Join(",", screens.Where(name => GameObject.Find(name) != null))}";
	}

	static GameObject Make(string name, float x = 0f, float y = 0f, float z = 0f, GameObject parent = null, string tag = "Untagged") {
		GameObject made = new(name) { tag = tag };
		// The parent is set before localPosition: setting it keeps the world origin, and then x,
		// y, z are written as offsets from the parent; in the other order they would be turned
		// into world coordinates.
		made.transform.parent = parent?.transform;
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	static GameObject Screen(string name, GameObject parent = null) {
		GameObject screen = Make(name, parent: parent);
		// Inactive at first, so Find and Status ignore a screen until a script turns it on.
		screen.SetActive(false);
		return screen;
	}

	static BoxCollider Box(GameObject owner, float x, float y, float z) {
		BoxCollider box = owner.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		return box;
	}

	static Rigidbody Body(GameObject owner, float mass, float drag) {
		Rigidbody body = owner.AddComponent<Rigidbody>();
		body.mass = mass;
		body.drag = drag;
		return body;
	}

	static void Pair(GameObject owner) {
		owner.tag = "Glasses";
		Box(owner, 0.4f, 0.1f, 0.4f);
		owner.AddComponent<PickUpGlasses>().HUD = Screen("GlassesHUD", owner);
	}

	static PhoneCall Phone(float x, float y, float z) {
		GameObject phone = Make("Phone", x, y, z, tag: "Phone");
		Box(phone, 0.3f, 0.3f, 0.3f);
		PhoneCall call = phone.AddComponent<PhoneCall>();
		call.HUD = Screen("PhoneHUD", phone);
		call.Screen = Screen("PhoneScreen", phone);
		return call;
	}

	// the player crawls on the floor; the camera, its sight and the worn glasses ride along
	static Transform LayOutPlayer(bool starter) {
		GameObject player = Make("Player", 0f, 0.4f, 0f);
		Body(player, 0.04f, 5f);
		Box(player, 0.6f, 1f, 0.6f);
		player.AddComponent<Player>().starter = starter;
		Animation animation = player.AddComponent<Animation>();
		// The Animation stub looks states up by name and throws on a missing one, so every clip
		// name that is looked up must be added here.
		foreach (string clip in new[] { "BedCrawl", "crawl", "Wheel" }) animation.AddClip(new AnimationClip(), clip);
		player.AddComponent<PlayerAnimations>();
		GameObject camera = Make("Camera", 0f, 0.3f, 0f, player, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<PlayerCamera>();
		camera.AddComponent<SunShafts>();
		camera.AddComponent<DepthOfField>();
		camera.AddComponent<Fisheye>();
		Glasses sight = camera.AddComponent<Glasses>();
		sight.starter = starter;
		sight.blindness = 100f;
		sight.sharpness = 10f;
		// the prefab that a drop throws
		sight.glasses = Make("Glasses");
		// Kept inactive so it is neither simulated nor found; Object.Instantiate activates each
		// copy it makes.
		sight.glasses.SetActive(false);
		Body(sight.glasses, 1f, 2f);
		Pair(sight.glasses);
		GameObject worn = Make("Worn", 0f, 0f, 0.39f, camera);
		WearGlasses wear = worn.AddComponent<WearGlasses>();
		wear.Frame = Make("Frame", parent: worn);
		wear.Glass = Make("Glass", parent: worn);
		return player.transform;
	}

	static void Bedroom() {
		LayOutPlayer(false);
		Make("Title", 0f, 0.7f, 1f).AddComponent<Game>();
		Make("Bed").AddComponent<PlayerAnimationsBed>();
		Make("Backlight").AddComponent<Backlight>();
		GameObject flare = Make("Flare");
		flare.AddComponent<LensFlare>();
		flare.AddComponent<GlassesFlare>();
		Pair(Make("Glasses", 0f, 0.05f, 2f));
		GameObject everything = Make("Everything");
		Box(Make("Floor", 0f, -0.5f, 0f, everything), 20f, 1f, 20f);
		GameObject chair = Make("Wheelchair", 1.5f, 0.5f, 2f, tag: "Wheelchair");
		Body(chair, 20f, 1f);
		Box(chair, 1f, 1f, 1f);
		Wheelchair wheelchair = chair.AddComponent<Wheelchair>();
		wheelchair.HUD = Screen("WheelchairHUD", chair);
		wheelchair.Controls = Screen("Controls", chair);
		wheelchair.POV = Make("POV", 0f, 0.4f, 0f, chair).transform;
		GameObject radio = Make("Radio", 1.5f, 0.5f, 5f, everything, "Radio");
		Box(radio, 0.5f, 1f, 0.5f);
		radio.AddComponent<AudioSource>();
		radio.AddComponent<Radio>();
		radio.AddComponent<TurnOnRadio>().HUD = Screen("RadioHUD", radio);
		Phone(-2f, 0.15f, 4f);
		// the road beside the room, and the car that crashes once the radio plays
		GameObject road = Make("Car", 12f, 0.5f, -300f);
		road.AddComponent<Car>();
		Box(road, 2f, 1f, 4f);
		// Physics.Simulate moves only non-kinematic bodies, so this velocity moves nothing in the
		// physics step; the tests still see the car go from -300 to -200 in one second.
		Rigidbody car = Body(road, 1000f, 0f);
		car.isKinematic = true;
		car.velocity = new Vector3(0f, 0f, 100f);
		Car crash = Make("CrashCar", 12f, 0.5f, -4500f).AddComponent<Car>();
		crash.crash = true;
		crash.white = Screen("White");
		crash.everything = everything;
		GameObject door = Make("Door", 1.5f, 0.5f, 7.5f);
		// A trigger, so an overlap sends OnTriggerEnter to LoadScene rather than a collision; the
		// door has no body, so only a box with one, such as the player's, sets it off.
		Box(door, 1f, 2f, 1f).isTrigger = true;
		door.AddComponent<LoadScene>();
	}

	static void Hospital() {
		Transform player = LayOutPlayer(true);
		Phone(0f, 0.7f, 3f).hospital = true;
		Make("Flashback").AddComponent<Flashback>().flash = Screen("Flash");
		Make("GlassesOn").AddComponent<GlassesOn>().black = Screen("Black");
		Make("Nurse", 3f, 1f, 3f).AddComponent<LookAt>();
		Make("Rotator", -3f, 1f, 3f).AddComponent<CameraRotator>().player = player;
	}
}
