/*
 * Builds the GamePlay_2 scene in code and gives test classes one helper per player step. The
 * constructor launches the app, registers Build and loads it. Build creates the targets, the
 * thirteen trays and the animation and collider components, wires them to each other and to the
 * GameManager, and keeps what the steps need in protected fields. Each step helper sets the
 * pointer, calls drag, click and tap methods and runs the clock for the animation it starts.
 * Opening, Chest and HeartSwap chain the steps in play order.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

/// <summary>
/// The surgery level (GamePlay_2), built as its scene would hold it: the thirteen trays in their
/// slots on the right, each spot the tools are dropped on in a row of its own on the left, and the
/// steps a player takes, one helper a step.
/// </summary>
public abstract class Surgery : Play
{
	/// <summary>
	/// Filled by Build and read by the step helpers; they stay null until Build has run.
	/// </summary>
	protected GameObject manager, injTarget, plunger, markerTarget, knifeTarget, blood, tissue, bar, strecherTarget, wound, handle;
	protected GameObject jhilriC, lungC, jhilriGoBack, layerLeft, lungLeft, tapText, skeleton, skeletonBack, handTray, heart, heartMachine, freshTarget;
	protected GameObject veins, stitches, medicine, bandageC, sew, bandage, wellDone, giftParent;
	/// <summary>
	/// trays is indexed by slot 0 to 12 in the order Build makes them, spots holds the eleven rib
	/// spots from left to right, and pipes[p] holds pipe number p + 1.
	/// </summary>
	protected readonly GameObject[] trays = new GameObject[13], spots = new GameObject[11], pipes = new GameObject[4];
	protected MarkerAnimation_Script marker;
	protected KnifeAnimation_Script knife;
	protected Jhilri_Animation jhilri;
	protected plier_animation plier;
	protected scissor_animation scissors;
	protected TongAnimation tongs;

	/// <summary>
	/// Build is registered after Launch and then loaded. No Step follows the Load here, so the
	/// first clock run comes from the first step helper a test calls.
	/// </summary>
	protected Surgery()
	{
		Launch();
		Engine.Scenes["GamePlay_2"] = Build;
		Engine.Load("GamePlay_2");
	}

	/// <summary>
	/// Adds count images named hint0, hint1 and so on under parent, each with a TweenPosition when
	/// tween is set, and returns the last one. For example, Hints(left, 2, true) returns hint1; a
	/// count of 0 returns null.
	/// </summary>
	static GameObject Hints(GameObject parent, int count, bool tween = false)
	{
		GameObject last = null;
		for (int i = 0; i < count; i++) if (tween) (last = Img("hint" + i, parent, false)).AddComponent<TweenPosition>(); else last = Img("hint" + i, parent, false);
		return last;
	}

	/// <summary>A locked tray off screen in its slot, with its drag handler and its moving tool as child 0.</summary>
	GameObject Tray<T>(int i, string name, string tool, bool active = true, string toolTag = null) where T : Component, new()
	{
		// Slot i sits at x 600 and y 960 - 120i, from 960 for slot 0 down to -480 for slot 12. The
		// tray inside it sits at (616, 60) with half alpha.
		trays[i] = Img(name, Obj("slot" + i, null, null, 600f, 960f - 120f * i), true, "Tray", 616f, 60f);
		trays[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
		// dynamic lets one line set returnPosition on whichever handler type T is. Trays 3, 9 and
		// 10, the three that Pick lifts, return to the origin; the rest return to (-7, 60).
		dynamic handler = trays[i].AddComponent<T>();
		handler.returnPosition = i == 3 || i == 9 || i == 10 ? new Vector3() : new Vector3(-7f, 60f, 0f);
		// The tool is child 0 of the tray, and later lines rely on that: the marker and medicine
		// caps are read as child 1. Its image starts disabled, and the object starts inactive when
		// active is false.
		GameObject moving = Spot(tool, trays[i], toolTag, 0f, 0f, true, 40f);
		moving.AddComponent<Image>().enabled = false;
		moving.SetActive(active);
		return moving;
	}

	/// <summary>
	/// Creation order matters wherever children are later read by index. marker_line and cut are
	/// made before their hints so they are child 0, and the membrane and lung spots are made in the
	/// order the step helpers index them.
	/// </summary>
	void Build()
	{
		Obj("Main Camera", null, "MainCamera").AddComponent<Camera>();
		manager = Obj("GameManager");
		ToolLockCount_2 locks = manager.AddComponent<ToolLockCount_2>();
		ToolsMoveIn_2 moveIn = manager.AddComponent<ToolsMoveIn_2>();
		ToolsMoveOut_2 moveOut = manager.AddComponent<ToolsMoveOut_2>();
		// The collision component's finishParticles is handed to the fresh-heart collider further
		// down.
		OnCollision_Script collision = Collision(manager);
		(moveIn.sparks = Obj("Sparks")).AddComponent<ParticleSystem>();
		moveIn.GameManager = moveOut.Manager = manager;
		wellDone = Obj("WellDone");
		Img("WellDoneBackdrop", wellDone, false);
		(moveOut.WellDonePopUp = Obj("WellDonePopUp", wellDone)).transform.localScale = new Vector3();
		moveOut.GiftParent = giftParent = Obj("GiftParent");
		moveOut.gift = Gift(giftParent).gameObject;
		giftParent.SetActive(false);
		tapText = Obj("tap_text");
		tapText.SetActive(false);
		GameObject everything = Obj("everything");
		Obj("inside", Obj("body", everything));
		GameObject skeletonCut = Obj("skeleton_cut", everything);

		// Opening: injection, marker, knife, tissue and spreader spots.
		Hints(injTarget = Spot("injection_collider", null, "InjectionColliderTag", 0f, 2000f), 1);
		injTarget.AddComponent<injection_collider>().GameManager = manager;
		markerTarget = Spot("marker_collider", null, "MarkerColliderTag", 0f, 1600f);
		Img("marker_line", markerTarget).GetComponent<Image>().fillAmount = 0f;
		Hints(markerTarget, 1);
		knifeTarget = Spot("knife_collider", null, "KnifeColliderTag", 0f, 1200f);
		Img("cut", knifeTarget).GetComponent<Image>().fillAmount = 0f;
		Hints(knifeTarget, 2);
		blood = Spot("knife_blood", null, null, 0f, 800f);
		blood.AddComponent<Image>().fillAmount = 0f;
		Hints(blood, 1);
		Tissue_WipeBlood wipe = blood.AddComponent<Tissue_WipeBlood>();
		wipe.GameManager = manager;
		// The progress bar starts off to the left at x -2500 with its tween idle, set to slide to
		// -1500. Both the blood wipe and the spreader dock hold it.
		bar = Obj("ProgressBar", null, null, -2500f, 1500f);
		bar.AddComponent<TweenPosition>().enabled = false;
		bar.GetComponent<TweenPosition>().from = new Vector3(-2500f, 1500f, 0f);
		bar.GetComponent<TweenPosition>().to = new Vector3(-1500f, 1500f, 0f);
		Img("fill", bar).GetComponent<Image>().fillAmount = 0f;
		bar.AddComponent<ProgressBarScipt>();
		wipe.progress_bar = bar;
		Hints(strecherTarget = Spot("strecher_collider", null, "StrecherColliderTag", 0f, 400f), 1);
		strecher_collider dock = strecherTarget.AddComponent<strecher_collider>();
		dock.GameManager = manager;
		dock.prog_bar = bar;
		(wound = Img("open_wound", null, true, null, -1500f, 0f)).GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 300f);
		Img("yellow_heart", wound).GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 200f);

		// Chest: membrane layers, lungs, rib spots, skeleton, heart machine and hand trays.
		jhilriC = Obj("jhilri_collider");
		GameObject left = Spot("jhilri_left", jhilriC, "JhilriColliderTag_left", 0f, 0f);
		GameObject layerLeftHint = Hints(left, 2, true);
		Hints(Spot("jhilri_right", jhilriC, "JhilriColliderTag_right", 0f, -400f, false), 2, true);
		jhilriGoBack = Spot("jhilri_goback", null, "JhilriGoBackTag", 0f, -2000f, false);
		// Child 1 of jhilriC is jhilri_right, because the hints were made under jhilri_left and
		// not under jhilriC. The left, right and go-back spots get the same collider setup.
		foreach (GameObject g in new[] { left, jhilriC.transform.GetChild(1).gameObject, jhilriGoBack })
		{
			jhilri_collider c = g.AddComponent<jhilri_collider>();
			c.GameManager = manager;
			c.tap_text = tapText;
		}
		lungC = Obj("lung_collider", null, null, 0f, -800f);
		Hints(Spot("lung_left", lungC, "LungColliderTag_left", 0f, 0f, false), 1, true);
		Hints(Spot("lung_right", lungC, "LungColliderTag_right", 0f, -400f, false), 1, true);
		Spot("lung_goback", lungC, "LungGoBackTag", 0f, -800f, false);
		// lungC's children are left, right and go-back in that order; LungsAside drags to child 1
		// and then child 0, and Closing drags to child 2.
		foreach (GameObject t in Children(lungC))
		{
			Lung_Collider c = t.AddComponent<Lung_Collider>();
			c.GameManager = manager;
			c.tap_text = tapText;
		}
		skeletonBack = Spot("skeletonback_collider", null, "SkeletonColliderTag", 93f, -4080f);
		Hints(skeletonBack, 1);
		GameObject ribs = Obj("plier_colliders", null, null, -2000f, -2400f);
		// Eleven rib spots at x 0, 150, … 1500, each with an inactive cut child and two hints.
		for (int k = 0; k < 11; k++)
		{
			spots[k] = Spot("plier_spot" + k, ribs, "PlierColliderTag", 150f * k, 0f);
			Obj("cut", spots[k]).SetActive(false);
			Hints(spots[k], 2);
		}
		skeleton = Spot("skeleton", null, null, -1200f, -2800f);
		skeleton.AddComponent<Image>();
		GameObject machines = Obj("machines", null, null, 0f, -3600f);
		heartMachine = Obj("heart_machine", machines, null, -600f, 0f);
		Img("machine", heartMachine).AddComponent<TweenPosition>().enabled = false;
		// Counting down adds pipe4 first under the machine, while pipes[p] still holds pipe p + 1,
		// so HeartMachine walks the pipes by number.
		for (int p = 3; p >= 0; p--) (pipes[p] = Spot("pipe" + (p + 1), heartMachine, null, 0f, 0f, true, 40f)).AddComponent<TweenPosition>().enabled = false;
		handTray = Spot("hand_tray", machines, "HandTrayColliderTag", 750f, -480f, true, 100f);
		TweenPosition slide = handTray.AddComponent<TweenPosition>();
		slide.enabled = false;
		slide.from = new Vector3(750f, -480f, 0f);
		// The hand tray slides in from x 750 to 94 when its tween runs.
		slide.to = new Vector3(94f, -480f, 0f);
		Img("tissue", Obj("tray", machines, null, 596f, -480f), false).AddComponent<BoxCollider2D>().enabled = false;
		heart = Spot("Heart", everything, null, -1200f, -3200f);
		heart.AddComponent<Image>();
		Img("tong_hint", heart, false);
		Heart_Animation beat = heart.AddComponent<Heart_Animation>();
		beat.heart = heart;
		beat.badheart_loc = "Heart/bad/";
		beat.freshheart_loc = "Heart/fresh/";
		Heart_Tong_Collider grip = heart.AddComponent<Heart_Tong_Collider>();
		grip.GameManager = manager;
		grip.hand_tray = handTray;
		veins = Obj("vein_colliders", null, null, 0f, -5000f);
		// Four vein spots at x -1200, -900, -600 and -300, with only the first active, each with
		// four hints.
		for (int k = 0; k < 4; k++) Hints(Spot("scissorcollider" + (k + 1), veins, "ScissorColliderTag", 300f * k - 1200f, 0f, k == 0), 4);
		freshTarget = Spot("freshheart_collider", null, null, -600f, -5600f);
		Img("fresh_hint", freshTarget, false);
		Img("tong_hint2", freshTarget, false);
		stitches = Obj("stitches", null, null, 0f, -6000f);
		// Eight stitch spots from x -1200 to 900, all inactive at the start.
		for (int k = 0; k < 8; k++) Hints(Spot("stitch" + k, stitches, null, 300f * k - 1200f, 0f, false), 2);
		medicine = Spot("medicine_collider", null, "MedicineColliderTag", 0f, -6400f);
		medicine.AddComponent<Image>().enabled = false;
		bandageC = Obj("bandage_collider", null, null, 0f, -6800f);
		// Seven bandage segments from x -1200 to 1200 in steps of 400, with only the last active.
		// Each starts with its image disabled and empty and its hint's tween idle.
		for (int k = 0; k < 7; k++)
		{
			GameObject segment = Spot("bandage" + k, bandageC, "BandageColliderTag", 400f * k - 1200f, 0f, k == 6);
			segment.AddComponent<Image>().enabled = false;
			segment.GetComponent<Image>().fillAmount = 0f;
			Hints(segment, 1, true).GetComponent<TweenPosition>().enabled = false;
		}

		// The trays, in trayTools order.
		GameObject injection = Tray<Move_Injection>(0, "tray_injection", "moving_injection", false);
		// The injection tool holds injection_body with a 40 by 40 collider, the plunger carrying
		// the push animation, and the needle.
		Img("injection_body", injection).AddComponent<BoxCollider2D>().size = new Vector2(40f, 40f);
		InjectionAnimation_Script push = (plunger = Img("plunger", injection)).AddComponent<InjectionAnimation_Script>();
		Img("needle", injection);
		push.tray_injection = trays[0];
		push.GameManager = manager;
		push.injection_collider = injTarget;
		GameObject markerTool = Tray<move_marker>(1, "tray_marker", "moving_marker", true, "Marker");
		Img("cap", trays[1], false);
		marker = markerTool.AddComponent<MarkerAnimation_Script>();
		// marker_line and the cap are found by index: child 0 of the marker target and child 1 of
		// the tray, the cap coming after the moving tool.
		marker.marker_line = markerTarget.transform.GetChild(0).gameObject;
		marker.tray_marker = trays[1];
		marker.marker_cap = trays[1].transform.GetChild(1).gameObject;
		marker.marker_collider = markerTarget;
		marker.GameManager = manager;
		// Both the marker target and the knife target get a marker_collider pointing at the moving
		// marker.
		foreach (GameObject g in new[] { markerTarget, knifeTarget })
		{
			marker_collider c = g.AddComponent<marker_collider>();
			c.moving_marker = markerTool;
			c.GameManager = manager;
		}
		knife = Tray<MoveTool>(2, "tray_knife", "moving_knife", true, "Knife").AddComponent<KnifeAnimation_Script>();
		knife.blood = blood;
		knife.tray_knife = trays[2];
		knife.GameManager = manager;
		// knife.cut is the fill image made first under the knife target, and the knife shares the
		// marker's line.
		knife.cut = knifeTarget.transform.GetChild(0).gameObject;
		knife.marker_line = marker.marker_line;
		knife.knife_collider = knifeTarget;
		// The tissue tray gets a tag of its own, and Tissue() stops wiping once it reads Untagged
		// there.
		tissue = Tray<MoveTool>(3, "tray_tissue", "movingtissue_blank");
		trays[3].tag = "TrayTissue";
		wipe.bloodytissue = Img("bloodytissue", tissue, false);
		GameObject strecher = Tray<Move_Injection>(4, "tray_strecher", "moving_strecher", false);
		trays[4].tag = "TrayStrecher";
		// The handle sits in body, two levels under the spreader tool, so
		// handle.transform.parent.parent is the tool holding StrecherAnimation.
		GameObject body = Obj("body", strecher);
		handle = Obj("handle", body, "Handle");
		Img("tap", body, false);
		Obj("panel", strecher);
		StrecherAnimation spread = strecher.AddComponent<StrecherAnimation>();
		spread.open_wound = wound;
		spread.GameManager = manager;
		spread.tray_strecher = trays[4];
		spread.stitches_c = stitches;
		spread.strecher_c = strecherTarget;
		spread.progress_bar = bar;
		GameObject jhilriTool = Tray<MoveTool>(5, "tray_jhilri", "moving_jhilri", true, "Jhilri");
		GameObject inPosition = Img("jhilri_inposition", jhilriTool, false);
		inPosition.AddComponent<TweenScale>().enabled = false;
		Img("jhilri_hint", inPosition, false);
		Obj("jhilri_taptext", inPosition).SetActive(false);
		jhilri = jhilriTool.AddComponent<Jhilri_Animation>();
		jhilri.layer_left = layerLeft = Img("layer_left", null, true, null, -121f, 100f);
		jhilri.layer_right = Img("layer_right", null, true, null, 112f, 100f);
		jhilri.tray_jhilri = trays[5];
		jhilri.lung_left = lungLeft = Img("lungs_left", null, true, null, -180f, -900f);
		jhilri.lung_right = Img("lungs_right", null, true, null, 180f, -900f);
		jhilri.lung_c = lungC;
		jhilri.jhilri_c = jhilriC;
		jhilri.strecher_handle = handle;
		jhilri.skeleton_c_hint = Img("skeleton_hint", null, false);
		jhilri.skeleton_c_hint.AddComponent<TweenPosition>();
		jhilri.strecher_hint = Img("strecher_hint", null, false);
		jhilri.tap_text = tapText;
		jhilri.GameManager = manager;
		plier = Tray<Move_Injection>(6, "tray_pliers", "moving_plier", false, "MovingToolsTag").AddComponent<plier_animation>();
		Img("plier2", plier.gameObject);
		Img("plier1", plier.gameObject);
		plier.tray_plier = trays[6];
		plier.hand_tray = handTray;
		plier.skeleton = skeleton;
		plier.everything = everything;
		plier.GameManager = manager;
		// Every rib spot's collider points at the same moving plier and at hint1 of the left
		// membrane spot.
		foreach (GameObject spot in spots)
		{
			plier_collider c = spot.AddComponent<plier_collider>();
			c.GameManager = manager;
			c.layer_left_hint = layerLeftHint;
			c.moving_plier = plier.gameObject;
		}
		skeletonback_collider back = skeletonBack.AddComponent<skeletonback_collider>();
		back.skeleton_cut = skeletonCut;
		back.clip_collider = ribs;
		back.GameManager = manager;
		scissors = Tray<Move_Injection>(7, "tray_scissors", "moving_scissors", false).AddComponent<scissor_animation>();
		Img("blade1", scissors.gameObject);
		Img("blade2", scissors.gameObject);
		scissors.tray_scissor = trays[7];
		scissors.heart = heart;
		scissors.everything = everything;
		scissors.hand_tray = handTray;
		scissors.GameManager = manager;
		tongs = Tray<Move_Injection>(8, "tray_tongs", "moving_tongs", false).AddComponent<TongAnimation>();
		Img("tongs_hold", tongs.gameObject, false).AddComponent<TweenScale>().enabled = false;
		tongs.heart = heart;
		tongs.GameManager = manager;
		tongs.tray_tongs = trays[8];
		sew = Tray<MoveTool>(9, "tray_sew", "moving_sew", true, "MovingToolsTag");
		trays[9].tag = "TraySew";
		sew_animation stitch = sew.AddComponent<sew_animation>();
		stitch.GameManager = manager;
		stitch.tray_sew = trays[9];
		spread.tray_sew = trays[9];
		Tray<MoveTool>(10, "tray_clips", "moving_clip");
		trays[10].tag = "TrayClip";
		// The bottle gets a drops particle child and the tray a cap as child 1, which the bottle
		// collider below takes.
		Obj("drops", Tray<MoveMedicine>(11, "tray_medicine", "bottle")).AddComponent<ParticleSystem>();
		Img("cap", trays[11], false);
		bandage = Tray<MoveTool>(12, "tray_bandage", "moving_bandage");
		// trayTools receives the array itself, in slot order.
		locks.trayTools = trays;

		HeartMachine_Animation pump = heartMachine.AddComponent<HeartMachine_Animation>();
		pump.vein_collider = veins;
		pump.GameManager = manager;
		pump.machine_loc = "Machine/beat_";
		handTray.AddComponent<handtray_animation>().tray_tongs = trays[8];
		foreach (GameObject t in Children(veins))
		{
			scissor_collider c = t.AddComponent<scissor_collider>();
			c.moving_scissor = scissors.gameObject;
			c.heart = heart;
			c.everything = everything;
			c.heart_machine = heartMachine;
			c.moving_sew = sew;
			c.tray_scissor = trays[7];
			c.GameManager = manager;
		}
		// yellow_heart is the wound's child 0.
		FreshHeart_Collider fresh = freshTarget.AddComponent<FreshHeart_Collider>();
		fresh.yellow_heart = wound.transform.GetChild(0).gameObject;
		fresh.vein_colliders = veins;
		fresh.tongs = tongs.gameObject;
		fresh.finishParticles = collision.finishParticles;
		fresh.GameManager = manager;
		// Every stitch spot's collider knows the moving sew tool.
		foreach (GameObject t in Children(stitches)) t.AddComponent<StitchCollider>().moving_sew = sew;
		MedicineBottleCollider pour = medicine.AddComponent<MedicineBottleCollider>();
		pour.GameManager = manager;
		pour.tray_medicine = trays[11];
		pour.cap = trays[11].transform.GetChild(1).gameObject;
		foreach (GameObject t in Children(bandageC))
		{
			BandageCollider c = t.AddComponent<BandageCollider>();
			c.GameManager = manager;
			c.tray_bandage = trays[12];
		}
	}

	/// <summary>
	/// Returns the direct children in sibling order; the array is empty for a childless parent.
	/// </summary>
	protected static GameObject[] Children(GameObject parent)
	{
		GameObject[] children = new GameObject[parent.transform.childCount];
		for (int i = 0; i < children.Length; i++) children[i] = parent.transform.GetChild(i).gameObject;
		return children;
	}

	/// <summary>
	/// Reads Image.enabled, so the object, or the child at the given index, must carry an Image.
	/// </summary>
	protected static bool Shown(GameObject g) { return g.GetComponent<Image>().enabled; }
	protected static bool Shown(GameObject g, int child) { return Shown(g.transform.GetChild(child).gameObject); }
	/// <summary>
	/// Local x of a tray inside its slot; it starts at 616.
	/// </summary>
	protected float X(int tray) { return trays[tray].transform.localPosition.x; }
	/// <summary>
	/// The tool number kept by ToolLockCount_2 on the manager.
	/// </summary>
	protected int ToolNo { get { return manager.GetComponent<ToolLockCount_2>().global_ToolNo; } }

	/// <summary>
	/// The pointer goes to the target's world position plus the offset, with the offset's z at 0.
	/// </summary>
	protected static void At(GameObject target, float dx = 0f, float dy = 0f)
	{
		Input.mousePosition = target.transform.position + new Vector3(dx, dy, 0f);
	}

	/// <summary>A finger drags a tray's tool onto a spot and lets go.</summary>
	protected void Drop(int tray, GameObject target)
	{
		// The (Component) cast gives the ?? chain one common type. dynamic then calls the drag
		// methods on whichever of the four handler types the tray carries.
		dynamic handler = trays[tray].GetComponent<Move_Injection>() ?? trays[tray].GetComponent<MoveMedicine>() ?? (Component)trays[tray].GetComponent<MoveTool>() ?? trays[tray].GetComponent<move_marker>();
		handler.BeginDrag();
		At(target);
		handler.Drag();
		// One frame passes with the tool over the spot before the release.
		Engine.Step();
		handler.EndDrag();
	}

	/// <summary>Picks up a tray whose tool leaves it, and waits for the tray to settle at its size.</summary>
	protected MoveTool Pick(int tray)
	{
		MoveTool handler = trays[tray].GetComponent<MoveTool>();
		handler.BeginDrag();
		// 0.12 s is the settle time; the tool is then moved with the returned handler's Drag.
		Engine.Run(0.12f);
		return handler;
	}

	/// <summary>Moves a tool already out of its tray with its own drag handler.</summary>
	protected static void Move(GameObject target, Action drag, float dx = 0f, float dy = 0f)
	{
		At(target, dx, dy);
		drag();
		Engine.Step();
	}

	/// <summary>Drags downward, one pixel a call.</summary>
	protected static void Strokes(Action drag, int count)
	{
		// Pointer y runs 1000, 999, … so 150 calls end at 851; x stays 0.
		for (int i = 0; i < count; i++)
		{
			Input.mousePosition = new Vector3(0f, 1000f - i, 0f);
			drag();
		}
	}

	protected static void Taps(Action tap, int count)
	{
		// Each tap is followed by 0.25 s, so nine taps take 2.25 s.
		for (int i = 0; i < count; i++) { tap(); Engine.Run(0.25f); }
	}

	/// <summary>
	/// Injection waits 1.5 s before the drop, clicks the plunger after 0.2 s and allows 3.6 s for
	/// the shot. The marker and knife strokes are 150 and 180 calls.
	/// </summary>
	protected void Injection() { Engine.Run(1.5f); Drop(0, injTarget); Engine.Run(0.2f); plunger.GetComponent<InjectionAnimation_Script>().PointerClick(); Engine.Run(3.6f); }
	protected void Marker() { Drop(1, markerTarget); Engine.Run(0.2f); Strokes(marker.Marker_Drag, 150); Engine.Run(3.6f); }
	protected void Knife() { Drop(2, knifeTarget); Engine.Run(0.2f); Strokes(knife.KnifeDrag, 180); Engine.Run(3.6f); }

	protected void Tissue()
	{
		MoveTool tray = Pick(3);
		// Each round moves onto the blood and then 300 px to its right. The loop ends when the
		// tray's tag turns Untagged, or after 25 rounds.
		for (int i = 0; i < 25 && trays[3].tag != "Untagged"; i++) { Move(blood, tray.Drag); Move(blood, tray.Drag, 300f); }
		Engine.Run(2.5f);
	}

	/// <summary>
	/// Drops the spreader and taps its handle nine times; StrecherAnimation is reached from the
	/// handle two parents up.
	/// </summary>
	protected void Spreader() { Drop(4, strecherTarget); Engine.Run(0.2f); Taps(handle.transform.parent.parent.GetComponent<StrecherAnimation>().handle_click, 9); Engine.Run(2f); }

	protected void Opening() { Injection(); Marker(); Knife(); Tissue(); Spreader(); }

	protected void LayersAside()
	{
		// The membrane tool is dropped on the left spot (child 0), clicked, dragged to the right
		// spot (child 1) and clicked again.
		Drop(5, jhilriC.transform.GetChild(0).gameObject);
		Engine.Run(0.2f);
		jhilri.JhilriPointerClick();
		Engine.Run(1.2f);
		jhilri.JhilriBeginDrag();
		Move(jhilriC.transform.GetChild(1).gameObject, jhilri.JhilriDrag);
		Engine.Run(0.2f);
		jhilri.JhilriPointerClick();
		Engine.Run(2f);
	}

	protected void Ribs()
	{
		Drop(6, spots[0]);
		// The plier is dropped on spot 0 and moved along spots 1 to 10 at 1.2 s intervals; the cut
		// skeleton is then dragged to the hand tray.
		for (int k = 1; k < 11; k++) { Engine.Run(1.2f); Move(spots[k], plier.Drag); }
		Engine.Run(2.6f);
		Move(handTray, plier.skeletoncut_drag);
		Engine.Run(1.6f);
	}

	protected void LungsAside()
	{
		// The right lung goes first (child 1), then the left (child 0), each with a drag between
		// two clicks.
		jhilri.JhilriBeginDrag();
		Move(lungC.transform.GetChild(1).gameObject, jhilri.JhilriDrag);
		Engine.Run(0.2f);
		jhilri.JhilriPointerClick();
		Engine.Run(1.2f);
		jhilri.JhilriBeginDrag();
		Move(lungC.transform.GetChild(0).gameObject, jhilri.JhilriDrag);
		Engine.Run(0.2f);
		jhilri.JhilriPointerClick();
		Engine.Run(2f);
	}

	protected void Chest() { Opening(); LayersAside(); Ribs(); LungsAside(); }

	protected void HeartOut()
	{
		// Scissors go to vein 0 and then along veins 1 to 3 every 1.4 s. The tongs drop on the
		// heart and carry it to the hand tray at an offset of (67, -226).
		Drop(7, veins.transform.GetChild(0).gameObject);
		for (int k = 1; k < 4; k++) { Engine.Run(1.4f); Move(veins.transform.GetChild(k).gameObject, scissors.scissor_drag); }
		Engine.Run(3.6f);
		Drop(8, heart);
		Engine.Run(1.6f);
		Move(handTray, tongs.MovingTongDrag, 67f, -226f);
		Engine.Run(2.6f);
	}

	protected void HeartMachine()
	{
		HeartMachine_Animation pump = heartMachine.GetComponent<HeartMachine_Animation>();
		// The lambda runs inside Move before k changes, so each vein gets pipes[k] of that pass.
		for (int k = 0; k < 4; k++) { Move(veins.transform.GetChild(k).gameObject, () => pump.drag_pipes(pipes[k])); Engine.Run(1.1f); }
		Engine.Run(4f);
		Move(freshTarget, heart.GetComponent<Heart_Animation>().HeartDrag);
		Engine.Run(0.2f);
		// Every pipe is clicked after the heart has been dragged to the fresh-heart spot.
		foreach (GameObject pipe in pipes) pump.click_pipes(pipe);
		Engine.Run(1.5f);
	}

	protected void Veins()
	{
		MoveTool tray = Pick(9);
		// The sew tool reaches vein 0 through the tray's drag. The other veins use Sew_Drag on
		// vein 0's scissor_collider, which takes the tool as its argument.
		Move(veins.transform.GetChild(0).gameObject, tray.Drag);
		scissor_collider any = veins.transform.GetChild(0).GetComponent<scissor_collider>();
		for (int k = 1; k < 4; k++) { Engine.Run(1f); Move(veins.transform.GetChild(k).gameObject, () => any.Sew_Drag(sew)); }
		Engine.Run(4.2f);
		// The tongs go back to the fresh-heart spot, with 6 s allowed after.
		Drop(8, freshTarget);
		Engine.Run(6f);
	}

	protected void HeartSwap() { Chest(); HeartOut(); HeartMachine(); Veins(); }

	/// <summary>Lungs back, the skeleton brought back, eleven clips, then the membrane layers back.</summary>
	protected void Closing()
	{
		// The same Jhilri_Animation drives this step: a click, a drag to the lung go-back spot
		// (child 2), then another click.
		jhilri.JhilriPointerClick();
		Engine.Run(1.7f);
		jhilri.JhilriBeginDrag();
		Move(lungC.transform.GetChild(2).gameObject, jhilri.JhilriDrag);
		Engine.Run(0.2f);
		jhilri.JhilriPointerClick();
		Engine.Run(3.5f);
		MoveTool clips = trays[10].GetComponent<MoveTool>();
		// Each of the eleven rib spots gets a clip: a fresh Pick, a move, an explicit release and
		// 0.35 s.
		foreach (GameObject spot in spots) { Pick(10); Move(spot, clips.Drag); clips.EndDrag(); Engine.Run(0.35f); }
		Engine.Run(1.2f);
		jhilri.JhilriPointerClick();
		Engine.Run(1.7f);
		jhilri.JhilriBeginDrag();
		Move(jhilriGoBack, jhilri.JhilriDrag);
		Engine.Run(0.2f);
		jhilri.JhilriPointerClick();
		Engine.Run(3.5f);
	}

	protected void Stitching()
	{
		// Nine more handle taps come first. The sew tool then reaches stitch 0 through the tray
		// and stitches 1 to 7 through vein 0's Sew_Drag, one per second.
		Taps(handle.transform.parent.parent.GetComponent<StrecherAnimation>().handle_click, 9);
		Engine.Run(3.5f);
		MoveTool tray = Pick(9);
		Move(stitches.transform.GetChild(0).gameObject, tray.Drag);
		scissor_collider any = veins.transform.GetChild(0).GetComponent<scissor_collider>();
		for (int k = 1; k < 8; k++) { Engine.Run(1f); Move(Children(stitches)[k], () => any.Sew_Drag(sew)); }
		Engine.Run(3.6f);
	}

	protected void Medicine()
	{
		// The bottle is lifted and held over the medicine spot, and 5 s are allowed for the pour.
		MoveMedicine tray = trays[11].GetComponent<MoveMedicine>();
		tray.BeginDrag();
		Move(medicine, tray.Drag);
		Engine.Run(5f);
	}
}
