// a test a job on the example's levels, through input and frames; then the rules the jobs rest on.
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs {
	/// <summary>
	/// xUnit makes a new instance for each test, so each Fact starts from a fresh Levels.Begin; all
	/// game state is static, hence parallel runs are turned off.
	/// </summary>
	public Jobs() => Levels.Begin();

	static void Play(params string[] lines) {
		foreach (string line in lines) Levels.Play(line);
	}

	static GameObject Find(string name) => GameObject.Find(name);
	/// <summary>
	/// True when the object's forward is within 0.01 of the given direction, both as unit vectors.
	/// </summary>
	static bool Faces(string name, Vector3 way) => Vector3.Distance(way.normalized, Find(name).transform.TransformDirection(Vector3.forward)) < 0.01f;

	// where a crawl would only take time
	static void Place(string name, float x, float z) => Find(name).transform.position = new Vector3(x, Find(name).transform.position.y, z);

	static void PutGlassesOn() {
		Place("Player", 0f, 2f);
		// Three single-frame presses in order, then 60 frames.
		Play("Start", "Reset", "Action", "wait 1.2");
	}

	static void SwitchRadioOn() {
		Place("Player", 1.5f, 3.5f);
		Play("Start", "Action");
	}

	// the door's trigger loads the hospital; its player is placed before its first frame
	static void EnterHospital(float z) {
		Place("Player", 1.5f, 7.5f);
		// One empty frame lets the door trigger fire; old objects are removed at that frame's end,
		// so Find afterwards returns the hospital's Player.
		Play("");
		Place("Player", 0f, z);
	}

	[Fact]
	public void StartSlidesTheTitleAway() {
		// 50 frames without Start leave the game unstarted.
		Play("wait 1");
		Assert.False(Game.start);
		Play("Start");
		Assert.True(Game.start);
		Assert.NotNull(Find("Title"));
		// Still there right after Start, gone within 15 more frames.
		Play("wait 0.3");
		Assert.Null(Find("Title"));
	}

	[Fact]
	public void CrawlLeavesTheBedAndTurns() {
		Play("Start", "Vertical=0.5", "wait 1");
		Transform player = Find("Player").transform;
		AnimationState crawl = player.GetComponent<Animation>()["crawl"];
		Assert.InRange(player.position.z, 0.5f, 1f);
		Assert.Null(Find("Bed"));
		Assert.True(crawl.enabled && crawl.speed == 0.5f && Player.isGrounded);
		Play("Vertical=0", "RHorizontal=1", "wait 0.5");
		Assert.Equal(52f, player.localEulerAngles.y, 0.1f);
	}

	[Fact]
	public void ViewFlagsWhatItSeesWithinFiveMetresBlindAndPitches() {
		// The chair stands at z 2, so 2 m ahead from z 0 and 7 m from z -5, on either side of the
		// five metres in the name.
		Place("Player", 1.5f, 0f);
		Play("Start", "wait 0.1");
		Assert.True(Wheelchair.look);
		Place("Player", 1.5f, -5f);
		Play("wait 0.1");
		Assert.False(Wheelchair.look);
		Transform view = Camera.main.transform;
		Play("RVertical=-1", "wait 0.2");
		Assert.Equal(0f, view.localEulerAngles.x);
		Play("RVertical=1", "wait 0.2", "RVertical=0");
		Assert.Equal(11f, view.localEulerAngles.x, 0.1f);
		Play("Reset", "wait 0.1");
		// After Reset the view points straight down: its forward vector's y is -1.
		Assert.Equal(-1f, view.TransformDirection(Vector3.forward).y, 0.001f);
	}

	[Fact]
	public void GlassesTakenWithinOneMetreSlideOntoTheFaceAndOnePairStays() {
		// knocked while the pair lies on the floor: the thrown pair is removed
		Place("Player", 12f, 0f);
		Play("Start", "wait 3.5");
		Place("Player", 0f, 0.8f);
		// Pitches for 0.54 s, 27 frames, then sets the axis back to 0, since axes persist from
		// line to line.
		Play("RVertical=1", "wait 0.54", "RVertical=0", "Action");
		Assert.True(PickUpGlasses.look && !WearGlasses.wear);
		Place("Player", 0f, 2f);
		Play("Reset", "Action", "wait 0.5");
		Assert.Null(Find("Glasses"));
		Assert.NotNull(Find("Frame"));
		Play("wait 0.5");
		Assert.True(Glasses.on);
	}

	[Fact]
	public void SightSharpensWithGlasses() {
		Play("wait 0.1");
		Camera view = Camera.main;
		// 100 here and 10 later are the blindness and sharpness values LayOutPlayer gives Glasses.
		Assert.Equal(100f, view.GetComponent<DepthOfField>().aperture);
		Assert.False(Find("Flare").GetComponent<LensFlare>().enabled);
		PutGlassesOn();
		Play("wait 1");
		Assert.Equal(10f, view.GetComponent<DepthOfField>().aperture, 0.01f);
		Assert.InRange(view.GetComponent<Fisheye>().strengthY, 0f, 0.001f);
		Assert.Equal(1f, view.GetComponent<SunShafts>().sunShaftBlurRadius);
		Assert.True(Find("Flare").GetComponent<LensFlare>().enabled);
		Assert.Null(Find("Backlight"));
	}

	[Fact]
	public void CarKnocksTheGlassesOffAndTheyArePickedUpAgain() {
		// the crash car passes by while the radio is off
		Place("CrashCar", 12f, -10f);
		PutGlassesOn();
		Play("Horizontal=1", "wait 1.5", "Horizontal=0");
		// 75 frames with Horizontal=1; the axis is set back to 0 afterwards, or it would keep
		// steering in later waits.
		Assert.True(Find("Player").transform.position.x > 0.8f && Glasses.on);
		Place("Player", 12f, 0f);
		Play("wait 3");
		Assert.False(Glasses.on);
		Play("Action", "wait 1.2");
		Assert.True(Glasses.on);
		Assert.Null(Find("Glasses"));
		Assert.Null(Find("White"));
	}

	[Fact]
	public void WheelchairMountsWithinThreeMetresRollsTurnsAndThrowsOffInACrash() {
		Place("Player", 1.5f, -1.2f);
		// From z -1.2 the chair at z 2 is 3.2 m away along z, past the three metres in the name,
		// so this Mount fails.
		Play("Start", "Mount");
		Assert.False(Player.onChair);
		Place("Player", 1.5f, 0f);
		Play("wait 0.1");
		Assert.NotNull(Find("WheelchairHUD"));
		Play("Mount", "RollRight RollLeft", "wait 0.5");
		Assert.NotNull(Find("Controls"));
		Transform chair = Find("Wheelchair").transform;
		Assert.InRange(Find("Player").transform.position.z, 2.3f, 2.5f);
		Play("RollRightBack RollLeftBack", "wait 0.5");
		Assert.True(chair.position.z < 2.3f);
		// Pressed directly, so no line releases them: both stay held through the waits that
		// follow, while their down state lasts one frame.
		Input.Press("RollRight");
		Input.Press("RollLeftBack");
		Play("wait 0.2", "Mount");
		Assert.Equal(11f, chair.localEulerAngles.y, 0.1f);
		Assert.False(Player.onChair);
		Play("Mount");
		// x 12 is where the cars run along the road.
		Place("Wheelchair", 12f, 0f);
		Play("wait 3");
		Assert.False(Player.onChair);
		Assert.Null(Find("Player").transform.parent);
	}

	[Fact]
	public void RadioSwitchedOnPlays() {
		SwitchRadioOn();
		Assert.True(Radio.on);
		Play("wait 0.1");
		Assert.True(Find("Radio").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PhoneRingsAfterTheRadioAndDropsTheGlasses() {
		SwitchRadioOn();
		PutGlassesOn();
		Play("wait 25.5");
		Assert.False(PhoneCall.call);
		Play("wait 0.5");
		Assert.NotNull(Find("PhoneScreen"));
		Play("wait 9.5");
		Assert.True(Glasses.on);
		Play("wait 0.5");
		Assert.False(Glasses.on);
		// looked at with the glasses off: no pair thrown
		Play("Action");
		Place("Player", -2f, 4f);
		Play("wait 0.5");
		Assert.Null(Find("Glasses"));
	}

	[Fact]
	public void CarLoopsTheRoadAndCrashesOnceTheRadioPlays() {
		Play("wait 1");
		// The car starts at z -300 and moves 100 per second, giving -200 after one second; after
		// six it is back at -300.
		Assert.Equal(-200f, Find("Car").transform.position.z, 0.1f);
		Play("wait 5");
		Assert.Equal(-300f, Find("Car").transform.position.z, 0.1f);
		SwitchRadioOn();
		Play("wait 27");
		Assert.True(PhoneCall.call);
		Play("wait 18.2");
		Assert.NotNull(Find("White"));
		Assert.Null(Find("Radio"));
		Assert.False(PhoneCall.call);
	}

	[Fact]
	public void GlassesOnSceneSlidesThemOnThenGoesBlack() {
		EnterHospital(0f);
		Play("wait 2.1");
		Assert.NotNull(Find("Frame"));
		Play("wait 5.5");
		Assert.NotNull(Find("Black"));
		Assert.Null(Find("GlassesOn"));
	}

	[Fact]
	public void DoorLoadsTheHospitalPlayingAndKeepsOneSingleton() {
		Play("wait 0.1");
		MyUnitySingleton first = MyUnitySingleton.Instance;
		Assert.False(Cursor.visible);
		EnterHospital(0f);
		Play("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(Find("Radio"));
		Assert.True(Game.start && Glasses.on);
		Assert.Same(first, MyUnitySingleton.Instance);
		// Object's != counts a destroyed object as null, which Assert.Same, comparing references
		// only, would not catch.
		Assert.True(first != null);
	}

	[Fact]
	public void NurseLooksAtThePlayerAndTheRotatorTurnsAway() {
		EnterHospital(0f);
		Play("wait 3");
		Vector3 player = Find("Player").transform.position, nurse = Find("Nurse").transform.position, rotator = Find("Rotator").transform.position;
		// The nurse faces the player; the rotator faces straight away from it.
		Assert.True(Faces("Nurse", player - nurse) && Faces("Rotator", rotator - player));
	}

	[Fact]
	public void HospitalPhoneSeenFromFifteenMetresIsAnsweredAndTheFlashbackShows() {
		// The hospital phone stands at z 3, so from z -12 it is 15 metres away.
		EnterHospital(-12f);
		Play("wait 0.1");
		Assert.NotNull(Find("PhoneHUD"));
		Play("Action");
		Assert.True(PhoneCall.phone);
		Play("");
		Assert.NotNull(Find("Flash"));
		Assert.Null(Find("Phone"));
	}
}
