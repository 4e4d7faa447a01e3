/*
 * Builds the GamePlay_1 check-up scene in code and plays it with taps, drags and frames as a
 * player would, asserting on positions, tags, texts, sounds and level changes. The base
 * constructor resets the engine, then this one launches to the splash and registers Build, so
 * every Engine.Load("GamePlay_1") runs Build afresh and refills the fields the tests read. Intro,
 * Oxygen, Thermometer and BloodPressure replay the tools in order, and each later test first plays
 * the earlier tools. The tests expect each tray to come in only after the previous tool is done.
 * Drag imitates a finger through one tray's TouchTools1 calls.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

/// <summary>The check-up level, GamePlay_1, built as its scene would hold it and played tool by tool.</summary>
public class CheckUpTests : Play
{
	/// <summary>
	/// Each run of Build assigns these fields again, so after a reload they point at the newest
	/// scene's objects.
	/// </summary>
	GameObject manager, nurse, bubble, sparks, loading, face, eyes, chest, hand, blood, oxyMeter, thermMeter, bpMeter, needle, cuff, sugarMeter;
	/// <summary>
	/// Index 0 is oxygen, 1 the thermometer, 2 blood pressure and 3 sugar; ToolLockCount.trayTools
	/// gets this same array instance.
	/// </summary>
	readonly GameObject[] trays = new GameObject[4];
	Text nurseText;

	/// <summary>
	/// Assigning the builder after the base constructor's Scenes.Register makes Build take the
	/// GamePlay_1 entry over from whatever that call put there.
	/// </summary>
	public CheckUpTests()
	{
		Launch();
		Engine.Scenes["GamePlay_1"] = Build;
	}

	/// <summary>
	/// Every index from 0 to 2 that a script reads gets the same object.
	/// </summary>
	static GameObject[] Three(GameObject g) { return new[] { g, g, g }; }

	/// <summary>A tray in its slot, off screen, locked, with its moving tool as child 0.</summary>
	GameObject Tray(int i, string tag, string tool, string toolTag)
	{
		// Slots sit at x 600 with y falling by 150 per tray: tray 0 at y 300, 1 at 150, 2 at 0, 3
		// at -150. Each tray starts at local x 616, which the tests treat as off screen, and comes
		// in to -7.
		trays[i] = Img("Tray" + i, Obj("Slot" + i, null, null, 600f, 300f - 150f * i), true, tag, 616f, 50f);
		// The tests expect half alpha on a tray that is still locked and full alpha once it comes
		// in.
		trays[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
		TouchTools1 touch = trays[i].AddComponent<TouchTools1>();
		touch.GameManager = manager;
		// A tool dropped beside every target is expected back at this local position 0.3 s later.
		touch.returnPosition = new Vector3(-7f, 50f, 0f);
		touch.hand = Three(hand);
		GameObject moving = Spot(tool, trays[i], toolTag, 0f, 0f, true, 40f);
		// The tests expect this Image to stay off after a missed drop.
		moving.AddComponent<Image>().enabled = false;
		return moving;
	}

	/// <summary>
	/// Wires the scene by field assignment. It adds the manager with its flow scripts, the
	/// patient's face, eyes and chest, the nurse panel and the arm, then a target, tray and meter
	/// per tool in play order. Tests find Backdrop, OxygenHint, ThermReading, CompressedBP and the
	/// colliders by name, so those names must stay unique.
	/// </summary>
	void Build()
	{
		Obj("Main Camera", null, "MainCamera").AddComponent<Camera>();
		manager = Obj("GameManager");
		ToolLockCount locks = manager.AddComponent<ToolLockCount>();
		ToolsMoveInScript moveIn = manager.AddComponent<ToolsMoveInScript>();
		ToolsMoveOutScript moveOut = manager.AddComponent<ToolsMoveOutScript>();
		manager.AddComponent<HintAnimation>();
		OnCollision_Script collision = Collision(manager);
		(sparks = Obj("Sparks")).AddComponent<ParticleSystem>();
		face = Img("Face", null, false);
		_FaceExpressions faces = face.AddComponent<_FaceExpressions>();
		// With CHAR_NO 2 the tests expect face sprites named Patient/Char2/smile/4 and
		// Patient/Char2/sad/4, which is CharLocation, then the number, then the folder, then the
		// frame.
		faces.CharLocation = "Patient/Char";
		faces.smileFaceLoacation = "/smile/";
		faces.sadFaceLoacation = "/sad/";
		moveIn.Manager = moveOut.Manager = manager;
		moveIn.sparks = sparks;
		moveIn.Characters = new[] { Obj("Patient1"), Obj("Patient2"), Obj("Patient3") };
		// All three start inactive; with CHAR_NO 2 the tests expect Patient2 to be found after one
		// frame and Patient1 not.
		foreach (GameObject patient in moveIn.Characters) patient.SetActive(false);
		moveIn.expression = moveOut.expression = Three(face);
		(moveOut.LoadingScreen = loading = Img("LoadingScreen")).SetActive(false);
		EyeCloseAnim blink = Obj("Eyelids").AddComponent<EyeCloseAnim>();
		blink.eyeClose = eyes = Img("Eyes", null, false);
		blink.eyesLocation1 = "Patient/Char";
		blink.eyesLocation2 = "/eyes/";
		HeartBeat_Animation breath = (chest = Img("Chest", null, false)).AddComponent<HeartBeat_Animation>();
		breath.chest_loc1 = "Patient/Char";
		breath.chest_loc2 = "/chest/";

		GameObject panel = Obj("NursePanel");
		Img("Backdrop", panel);
		// The nurse starts at local x -755, is expected at -138 after 1.5 s and back at -755 by 9
		// s.
		nurse = Img("Nurse", panel, true, null, -755f, -377f);
		bubble = Obj("Bubble", nurse);
		// Zero scale hides the bubble until it grows to full size, as expected at 4 s.
		bubble.transform.localScale = new Vector3(0f, 0f, 0f);
		nurseText = Obj("Text", bubble).AddComponent<Text>();
		// The sentence has 38 characters, so a text length of 1 to 37 at 4 s means it is still
		// being typed out.
		nurseText.text = "Hello doctor, please check the patient";
		NurseStory story = nurse.AddComponent<NurseStory>();
		story.nurse_loc = "Nurse/nurse_";
		story.txtString = nurseText;

		// The arm puts the hand's world y at -300, the point the sugar drag aims at. The hand
		// starts at local x 800 and is expected back there at the level's end.
		hand = Spot("sugarcollider_hand", Obj("Arm", null, null, 0f, -300f), "SugarColliderTag", 800f, 0f);
		blood = Img("Blood", hand, false);
		blood.AddComponent<TweenScale>().enabled = false;
		// Blood is child 0 and SugarHint child 1; the blood pressure test reads the hint by that
		// index.
		Img("SugarHint", hand, false);

		// Placed at (0, 300), the point Oxygen drags to; Hint reads its child 0.
		GameObject oxygenTarget = Spot("oxygenCollider", null, "OxygenColliderTag", 0f, 300f);
		Img("OxygenHint", oxygenTarget);
		GameObject mask = Tray(0, "Tray", "movingOxy", "TrayOxygen");
		Obj("OxygenParticles", mask).AddComponent<ParticleSystem>();
		// The meter is expected to slide from x 612 to 158 within 1.5 s of the drop and to return
		// to 612.
		OxygenMeter_animation oxygen = (oxyMeter = Obj("OxyMachine", null, null, 612f, 200f)).AddComponent<OxygenMeter_animation>();
		Obj("Reading", oxyMeter).AddComponent<Text>();
		oxygen.oxy_collider = Three(oxygenTarget);
		oxygen.Manager = manager;
		oxygen.trayOxy = trays[0];
		oxygen.movingOxy = mask;
		OxygenCollisionScript oxygenDrop = oxygenTarget.AddComponent<OxygenCollisionScript>();
		oxygenDrop.Manager = manager;
		oxygenDrop.OxyMachine = oxyMeter;
		oxygenDrop.expression = face;

		// At (0, 100), the thermometer's drop point; its hint starts off and should show once
		// oxygen is done.
		GameObject thermTarget = Spot("thermCollider", null, "ThermColliderTag", 0f, 100f);
		Img("ThermHint", thermTarget, false);
		GameObject therm = Tray(1, "Tray", "movingTherm", "TrayTemperature");
		Obj("ThermReading", therm).AddComponent<Text>().enabled = false;
		ThermMachineAnimation thermometer = (thermMeter = Obj("ThermMachine", null, null, 612f, 0f)).AddComponent<ThermMachineAnimation>();
		Obj("Reading", thermMeter).AddComponent<Text>();
		thermometer.therm_collider = Three(thermTarget);
		thermometer.Manager = manager;
		thermometer.trayTherm = trays[1];
		thermometer.movingTherm = therm;
		ThermColliderScript thermDrop = thermTarget.AddComponent<ThermColliderScript>();
		thermDrop.thermMachine = thermMeter;
		thermDrop.GameManager = manager;
		thermDrop.expression = face;

		// At (0, -100), the cuff's drop point; on the drop the cuff is expected to become its
		// child and this box to turn off.
		GameObject bpTarget = Spot("bpCollider", null, "BPColliderTag", 0f, -100f);
		Img("BPHint", bpTarget, false);
		cuff = Tray(2, "Tray", "movingBP", "TrayBP");
		(bpMeter = Obj("BPMeter", null, null, -618f, -185f)).AddComponent<BPmeter_Ani>();
		(needle = Obj("Needle", bpMeter)).transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 180f));
		// The pump script sits on the cuff, the moving tool, rather than on its tray, so the tests
		// press the cuff.
		BPAnimation pump = cuff.AddComponent<BPAnimation>();
		pump.bp_collider = Three(bpTarget);
		pump.Compressed_BP = Img("CompressedBP", cuff, false);
		pump.BP_meter = bpMeter;
		pump.trayBP = trays[2];
		pump.Manager = manager;
		pump.returnPosition = new Vector3(-7f, 50f, 0f);
		pump.expression = Three(face);
		BPColliderScript bpDrop = bpTarget.AddComponent<BPColliderScript>();
		bpDrop.bpMeter = bpMeter;
		bpDrop.GameManager = manager;

		// Unlike the other trays, the sugar tray and its tool both carry TraySugar. Here the tool
		// itself is the meter, and its target is the hand.
		sugarMeter = Tray(3, "TraySugar", "movingSugar", "TraySugar");
		Obj("SugarReading", sugarMeter).AddComponent<Text>().enabled = false;
		SugarMachineAnimation sugar = sugarMeter.AddComponent<SugarMachineAnimation>();
		sugar.sugar_collider = Three(hand);
		sugar.tray_sugar = trays[3];
		sugar.GameManager = manager;
		SugarCollisionScript sugarDrop = hand.AddComponent<SugarCollisionScript>();
		sugarDrop.sugar_machine = sugarMeter;
		sugarDrop.Manager = manager;
		sugarDrop.expression = face;
		locks.trayTools = trays;
	}

	/// <summary>
	/// Reads whether the target's child 0 has its Image on; a name that is not found throws.
	/// </summary>
	static bool Hint(string target) { return GameObject.Find(target).transform.GetChild(0).GetComponent<Image>().enabled; }

	/// <summary>Drags a tray's tool with a finger onto a spot and lets go there.</summary>
	void Drag(int tray, Vector3 to)
	{
		TouchTools1 touch = trays[tray].GetComponent<TouchTools1>();
		touch.BeginDrag();
		if (tray == 3) Engine.Run(0.5f);
		// Drag targets share the space of the Spot positions, so (0, 300) is the oxygen target.
		Input.mousePosition = to;
		touch.Drag();
		Engine.Step();
		touch.EndDrag();
	}

	/// <summary>
	/// 10.5 s is the sum of the first test's waits, 1.5 + 2.5 + 5 + 1.5, after which tray 0 is in
	/// at x -7.
	/// </summary>
	void Intro()
	{
		Engine.Load("GamePlay_1");
		Engine.Run(10.5f);
	}

	/// <summary>
	/// Twelve seconds cover the reading and the return of the tool, and the tests expect the next
	/// tray in by then.
	/// </summary>
	void Oxygen() { Drag(0, new Vector3(0f, 300f, 0f)); Engine.Run(12f); }
	void Thermometer() { Drag(1, new Vector3(0f, 100f, 0f)); Engine.Run(12f); }

	/// <summary>
	/// After the drop, 1.5 s lets the meter come in, then six presses of 0.2 s down and 0.2 s up
	/// each.
	/// </summary>
	void BloodPressure()
	{
		Drag(2, new Vector3(0f, -100f, 0f));
		Engine.Run(1.5f);
		BPAnimation pump = cuff.GetComponent<BPAnimation>();
		for (int press = 0; press < 6; press++)
		{
			pump.PointerDown();
			Engine.Run(0.2f);
			pump.PointerUp();
			Engine.Run(0.2f);
		}
	}

	[Fact]
	public void NurseComesInTalksAndLeavesThenTheFirstToolComesIn()
	{
		Engine.Load("GamePlay_1");
		Engine.Run(1.5f);
		// Three decimals of tolerance absorb float drift in the tweened position.
		Assert.Equal(-138f, nurse.transform.localPosition.x, 3);
		Assert.Equal(1, Seen("sound _popupWoosh"));
		Engine.Run(2.5f);
		Assert.Equal(new Vector3(1f, 1f, 1f), bubble.transform.localScale);
		Assert.InRange(nurseText.text.Length, 1, 37);
		Assert.StartsWith("Nurse/nurse_", nurse.GetComponent<Image>().sprite.name);
		Engine.Run(5f);
		Assert.Equal("Hello doctor, please check the patient", nurseText.text);
		Assert.Equal(-755f, nurse.transform.localPosition.x, 3);
		Assert.False(GameObject.Find("Backdrop").GetComponent<Image>().enabled);
		Assert.Equal(616f, trays[0].transform.localPosition.x, 3);
		Engine.Run(1.5f);
		Assert.Equal(-7f, trays[0].transform.localPosition.x, 3);
		Assert.Equal(1f, trays[0].GetComponent<Image>().color.a);
		// The lock counter reads 2 once the first tool is in, and 3 after oxygen.
		Assert.Equal(2, manager.GetComponent<ToolLockCount>().globalLockNo);
	}

	[Fact]
	public void ToolsComeInOneAtATimeSpringBackWhenDroppedAsideAndMoveOut()
	{
		Intro();
		Assert.True(sparks.GetComponent<ParticleSystem>().isPlaying);
		Assert.Same(trays[0].transform, sparks.transform.parent);
		Assert.NotEqual(new Vector3(1f, 1f, 1f), trays[0].transform.localScale);
		Assert.Equal(616f, trays[1].transform.localPosition.x, 3);
		Assert.Equal(0.5f, trays[1].GetComponent<Image>().color.a);

		// The point (300, -500) lies far from every target, so this drop is a miss.
		Drag(0, new Vector3(300f, -500f, 0f));
		Assert.False(trays[0].GetComponent<Image>().enabled);
		Engine.Run(0.3f);
		Assert.Equal(new Vector3(-7f, 50f, 0f), trays[0].transform.localPosition);
		Assert.True(trays[0].GetComponent<Image>().enabled);
		Assert.False(trays[0].transform.GetChild(0).GetComponent<Image>().enabled);

		Oxygen();
		Assert.Equal(616f, trays[0].transform.localPosition.x, 3);
		Assert.Equal(-7f, trays[1].transform.localPosition.x, 3);
		Assert.Equal(3, manager.GetComponent<ToolLockCount>().globalLockNo);
		Assert.Equal("Untagged", trays[0].tag);

		// For patients 2 and 3 the counter is set straight to 5 and the move-out started by name
		// on the thermometer tray. The next level is then GamePlay_3 or GamePlay_4, the patient
		// number plus one. Reloading GamePlay_1 rebuilds the scene, so the next pass's trays[1] is
		// the new tray.
		foreach (int character in new[] { 2, 3 })
		{
			Constans.CHAR_NO = character;
			manager.GetComponent<ToolLockCount>().globalLockNo = 5;
			manager.GetComponent<ToolsMoveOutScript>().StartCoroutine("ToolMoveOut", trays[1]);
			Engine.Run(8f);
			Assert.Equal("GamePlay_" + (character + 1), Application.loadedLevelName);
			Engine.Load("GamePlay_1");
		}
	}

	[Fact]
	public void OxygenReadingCountsUpThenTheMaskGoesBackAndTheThermometerHintShows()
	{
		Intro();
		Drag(0, new Vector3(0f, 300f, 0f));
		Assert.Equal("Untagged", trays[0].tag);
		Assert.Null(GameObject.Find("OxygenHint"));
		Assert.Equal(1, Seen("sound _oxygenMask"));
		Engine.Run(1.5f);
		// 1.5 s after the drop the meter is expected at x 158; by 8 s it shows 90 to 103 and is
		// back at 612.
		Assert.Equal(158f, oxyMeter.transform.localPosition.x, 3);
		Engine.Run(6.5f);
		Assert.InRange(int.Parse(oxyMeter.transform.GetChild(0).GetComponent<Text>().text), 90, 103);
		Assert.Equal(612f, oxyMeter.transform.localPosition.x, 3);
		Assert.False(Sound._oxygenMask.isPlaying);
		Engine.Run(5f);
		Assert.Same(trays[0].transform, GameObject.Find("movingOxy").transform.parent);
		Assert.True(Hint("thermCollider"));
	}

	[Fact]
	public void ThermometerReadsThenGoesBackAndTheBloodPressureHintShows()
	{
		Intro();
		Oxygen();
		Drag(1, new Vector3(0f, 100f, 0f));
		// The reading on the thermometer turns on at the drop and should match the meter's number
		// when the reading is done.
		Assert.True(GameObject.Find("ThermReading").GetComponent<Text>().enabled);
		Engine.Run(7f);
		int reading = int.Parse(thermMeter.transform.GetChild(0).GetComponent<Text>().text);
		Assert.InRange(reading, 98, 103);
		Assert.Equal(reading.ToString(), GameObject.Find("ThermReading").GetComponent<Text>().text);
		Engine.Run(5f);
		Assert.False(GameObject.Find("ThermReading").GetComponent<Text>().enabled);
		Assert.Same(trays[1].transform, GameObject.Find("movingTherm").transform.parent);
		Assert.True(Hint("bpCollider"));
	}

	[Fact]
	public void CuffDroppedOnTheArmTakesSixPressesThenGoesBackAndTheSugarHintShows()
	{
		Intro();
		Oxygen();
		Thermometer();
		Drag(2, new Vector3(0f, -100f, 0f));
		Assert.Same(GameObject.Find("bpCollider").transform, cuff.transform.parent);
		Assert.False(GameObject.Find("bpCollider").GetComponent<BoxCollider2D>().enabled);
		Engine.Run(1.5f);
		Assert.Equal(-197f, bpMeter.transform.localPosition.x, 3);
		BPAnimation pump = cuff.GetComponent<BPAnimation>();
		pump.PointerDown();
		Assert.True(GameObject.Find("CompressedBP").GetComponent<Image>().enabled);
		Engine.Run(0.4f);
		// Held for 0.4 s, the needle goes from its start of 180 degrees to 120; released for 1.2
		// s, it returns to 180.
		Assert.Equal(120f, needle.transform.localRotation.eulerAngles.z, 2);
		pump.PointerUp();
		Engine.Run(1.2f);
		Assert.Equal(180f, needle.transform.localRotation.eulerAngles.z, 2);
		// Presses 2 to 6 come one frame apart; after these the cuff is expected untagged.
		for (int press = 1; press < 6; press++) { pump.PointerDown(); Engine.Step(); pump.PointerUp(); }
		Assert.Equal("Untagged", cuff.tag);
		// A seventh press follows, yet the count stays at 6 clicks, one for each press from 1 to
		// 6.
		pump.PointerDown();
		Assert.Equal(6, Seen("sound bpClick"));
		Engine.Run(3f);
		Assert.Equal(-618f, bpMeter.transform.localPosition.x, 3);
		Assert.Same(trays[2].transform, cuff.transform.parent);
		Engine.Run(2.5f);
		Assert.True(GameObject.Find("sugarcollider_hand").transform.GetChild(1).GetComponent<Image>().enabled);
		Assert.Equal(-7f, trays[3].transform.localPosition.x, 3);
	}

	[Fact]
	public void SugarMeterOnTheHandReadsAndBlinksThenTheLevelEnds()
	{
		Intro();
		Oxygen();
		Thermometer();
		BloodPressure();
		// Five seconds match the 3 + 2.5 s the blood pressure test waits for the sugar tray to
		// come in.
		Engine.Run(5f);
		Drag(3, new Vector3(0f, -300f, 0f));
		Assert.Same(hand.transform, sugarMeter.transform.parent);
		Engine.Run(0.6f);
		Assert.True(blood.GetComponent<TweenScale>().enabled);
		Engine.Run(2.5f);
		Assert.Equal(0f, Engine.Alpha(blood.GetComponent<Image>()), 3);
		Text reading = sugarMeter.transform.GetChild(0).GetComponent<Text>();
		bool blinked = false;
		// Steps at most 600 frames until the reading's Text turns off once. The loop also stops
		// early on an empty reading, which then fails the assert below.
		for (int frame = 0; frame < 600 && reading.text.Length > 0 && !blinked; frame++) { Engine.Step(); blinked = !reading.enabled; }
		Assert.True(blinked);
		Assert.InRange(int.Parse(reading.text), 100, 199);
		Engine.Run(4f);
		Assert.Equal(800f, hand.transform.localPosition.x, 3);
		Assert.Same(trays[3].transform, sugarMeter.transform.parent);
		Engine.Run(2.6f);
		// With CHAR_NO 1 the end face is Char1's smile frame 4, and the next level is GamePlay_2.
		Assert.Equal("Patient/Char1/smile/4", face.GetComponent<Image>().sprite.name);
		Assert.True(loading.activeSelf);
		Engine.Run(5f);
		Assert.Equal("GamePlay_2", Application.loadedLevelName);
	}

	[Fact]
	public void PatientSmilesFrownsBlinksAndBreathes()
	{
		// Set before the load so that this build picks patient 2.
		Constans.CHAR_NO = 2;
		Engine.Load("GamePlay_1");
		Engine.Step();
		Assert.True(GameObject.Find("Patient2") != null && GameObject.Find("Patient1") == null);
		Engine.Run(0.3f);
		Assert.Equal("Patient/Char2/smile/4", face.GetComponent<Image>().sprite.name);
		Engine.Run(2.8f);
		// 3.1 s after the load the smile face is expected hidden, then SadExpression shows the sad
		// frame.
		Assert.False(face.GetComponent<Image>().enabled);
		face.GetComponent<_FaceExpressions>().SadExpression(1f);
		Engine.Run(0.3f);
		Assert.Equal("Patient/Char2/sad/4", face.GetComponent<Image>().sprite.name);
		Assert.True(face.GetComponent<Image>().enabled);
		Assert.StartsWith("Patient/Char2/eyes/", eyes.GetComponent<Image>().sprite.name);
		Assert.False(eyes.GetComponent<Image>().enabled);
		Assert.StartsWith("Patient/Char2/chest/", chest.GetComponent<Image>().sprite.name);
		// Eyes that are off are expected back on 0.14 s later, a blink.
		Engine.Run(0.14f);
		Assert.True(eyes.GetComponent<Image>().enabled);
	}
}
