/*
 * Plays the surgery level as a chain of xUnit facts, and each fact first replays the earlier steps
 * through step methods inherited from Surgery (Injection, Marker, Knife, Tissue, or grouped ones
 * such as Chest, HeartOut and HeartSwap) before it drives its own step. A step drops a tray's tool
 * on a target, calls the tool's drag, click or tap handlers directly, and advances time with
 * Engine.Run between calls so timed animations can finish. Most steps end on the same hand-off
 * check: the finished index's X reads 616, the next index's X reads -7, and a child of the next
 * target is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The surgery level played step by step, one test a step after the steps before it.</summary>
public class SurgeryTests : Surgery
{
	[Fact]
	public void InjectionIsPushedThenGoesBackAndTheMarkerComesIn()
	{
		Engine.Run(1.5f);
		Assert.Equal(-7f, X(0), 3);
		Assert.True(Shown(injTarget, 0));
		Assert.Equal(2, ToolNo);
		Drop(0, injTarget);
		Assert.Equal("Untagged", trays[0].tag);
		Assert.Same(injTarget.transform, plunger.transform.parent.parent);
		Engine.Run(0.2f);
		// The plunger height is recorded before the click so the check after one second can
		// require a rise of more than 30 units from this value, whatever the start height is.
		float y = plunger.transform.localPosition.y;
		plunger.GetComponent<InjectionAnimation_Script>().PointerClick();
		Assert.Equal(1, Seen("sound _injectionInsertSound"));
		Engine.Run(1f);
		Assert.True(plunger.transform.localPosition.y > y + 30f);
		Engine.Run(2.6f);
		// By 3.8 seconds after the click the plunger is back under tray 0 and hidden, and only
		// then does the marker's index reach -7.
		Assert.Same(trays[0].transform, plunger.transform.parent.parent);
		Assert.False(Shown(plunger));
		Assert.Equal(616f, X(0), 3);
		Assert.Equal(-7f, X(1), 3);
		Assert.True(Shown(markerTarget, 1));
		Assert.Equal(3, ToolNo);
	}

	[Fact]
	public void MarkerDrawsTheLineOnlyWhenDraggedDownThenTheKnifeComesIn()
	{
		Injection();
		Drop(1, markerTarget);
		Assert.Same(markerTarget.transform, marker.transform.parent);
		Engine.Run(0.2f);
		Image line = markerTarget.transform.GetChild(0).GetComponent<Image>();
		// Unity's mouse y grows upward, so this loop drags the marker upward from 0 to 49, and the
		// fill must still be 0 afterwards.
		for (int y = 0; y < 50; y++) { Input.mousePosition = new Vector3(0f, y, 0f); marker.Marker_Drag(); }
		Assert.Equal(0f, line.fillAmount);
		// A downward stroke sequence of 150 calls must fill the line completely, and the marker
		// loses its tag so it can't be picked up again.
		Strokes(marker.Marker_Drag, 150);
		Assert.Equal(1f, line.fillAmount);
		Assert.Equal("Untagged", marker.tag);
		Engine.Run(3.6f);
		Assert.Same(trays[1].transform, marker.transform.parent);
		Assert.Equal(616f, X(1), 3);
		Assert.Equal(-7f, X(2), 3);
		Assert.True(Shown(knifeTarget, 2));
	}

	[Fact]
	public void KnifeCutsAndBleedsAsItIsDraggedDownThenTheTissueComesIn()
	{
		Injection();
		Marker();
		Drop(2, knifeTarget);
		Engine.Run(0.2f);
		Strokes(knife.KnifeDrag, 90);
		// After 90 strokes the blood is between half and 56 percent filled, and the cut line under
		// the knife target must have exactly the same fill, so both are checked to advance
		// together.
		Assert.InRange(blood.GetComponent<Image>().fillAmount, 0.5f, 0.56f);
		Assert.Equal(blood.GetComponent<Image>().fillAmount, knifeTarget.transform.GetChild(0).GetComponent<Image>().fillAmount);
		Strokes(knife.KnifeDrag, 90);
		Assert.Equal(1f, blood.GetComponent<Image>().fillAmount);
		// When the cut completes, the drawn marker line (child 0 of markerTarget) is hidden.
		Assert.False(Shown(markerTarget, 0));
		Engine.Run(3.6f);
		Assert.Equal(616f, X(2), 3);
		Assert.Equal(-7f, X(3), 3);
		Assert.True(Shown(blood, 0));
	}

	[Fact]
	public void TissueWipesTheBloodAndFillsTheBarThenTheSpreaderHintShows()
	{
		Injection();
		Marker();
		Knife();
		MoveTool tray = Pick(3);
		Move(blood, tray.Drag);
		Engine.Run(0.1f);
		// One wipe followed by 0.1 seconds moves 0.05 of alpha: the blood drops from 1 to 0.95
		// while the tissue's stain child rises to 0.05, and the two still add up to 1.
		Assert.Equal(0.95f, blood.GetComponent<Image>().color.a, 3);
		Assert.Equal(0.05f, tissue.transform.GetChild(0).GetComponent<Image>().color.a, 3);
		Assert.True(bar.transform.GetChild(0).GetComponent<Image>().fillAmount > 0f);
		// Eighteen more wipes, each a move out by 300 and back followed by 0.15 seconds, must not
		// fill the bar yet. The bar's x is expected to be -1500 at this point, and the Tissue step
		// finishes the wiping.
		for (int i = 1; i < 19; i++) { Move(blood, tray.Drag, 300f); Move(blood, tray.Drag); Engine.Run(0.15f); }
		Assert.True(bar.transform.GetChild(0).GetComponent<Image>().fillAmount < 1f);
		Assert.Equal(-1500f, bar.transform.localPosition.x, 3);
		Tissue();
		Assert.True(blood.GetComponent<Image>().color.a <= 0f);
		Assert.False(tissue.activeSelf);
		Assert.Equal(0f, bar.transform.GetChild(0).GetComponent<Image>().fillAmount);
		Assert.Equal(616f, X(3), 3);
		Assert.Equal(-7f, X(4), 3);
		Assert.True(Shown(strecherTarget, 0));
	}

	[Fact]
	public void SpreaderOpensTheWoundInNineTapsThenTheMembraneHintShows()
	{
		Injection();
		Marker();
		Knife();
		Tissue();
		Drop(4, strecherTarget);
		Assert.False(Shown(strecherTarget, 0));
		// Eight taps open the wound to 560 (8 x 70) with the bar past 0.8. The ninth tap gives 630
		// (9 x 70) and sets the inner child to 414.
		Taps(handle.transform.parent.parent.GetComponent<StrecherAnimation>().handle_click, 8);
		Assert.Equal(560f, wound.GetComponent<RectTransform>().sizeDelta.x);
		Assert.True(bar.transform.GetChild(0).GetComponent<Image>().fillAmount > 0.8f);
		Taps(handle.transform.parent.parent.GetComponent<StrecherAnimation>().handle_click, 1);
		Assert.Equal(630f, wound.GetComponent<RectTransform>().sizeDelta.x);
		Assert.Equal(414f, wound.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.x);
		Engine.Run(2f);
		Assert.Equal(616f, X(4), 3);
		Assert.Equal(-7f, X(5), 3);
		Assert.True(Shown(jhilriC.transform.GetChild(0).gameObject, 0));
		Assert.Equal(0f, bar.transform.GetChild(0).GetComponent<Image>().fillAmount);
	}

	[Fact]
	public void MembraneLayersGoAsideLeftThenRightAndLaterTheLungsRightThenLeft()
	{
		Injection();
		Marker();
		Knife();
		Tissue();
		Spreader();
		Drop(5, jhilriC.transform.GetChild(0).gameObject);
		// Dropping the membrane tool sets left_done and shows the tap text at once, before any
		// time passes.
		Assert.True(jhilri_collider.left_done && tapText.activeSelf);
		Engine.Run(0.2f);
		jhilri.JhilriPointerClick();
		Engine.Run(1.2f);
		Assert.Equal(-315f, layerLeft.transform.localPosition.x, 3);
		Assert.True(Shown(jhilriC.transform.GetChild(1).gameObject, 0));
		// The right layer needs a begin-drag, a drag onto the second hint and a click, in that
		// order. The left layer needed only a click.
		jhilri.JhilriBeginDrag();
		Move(jhilriC.transform.GetChild(1).gameObject, jhilri.JhilriDrag);
		Engine.Run(0.2f);
		jhilri.JhilriPointerClick();
		Engine.Run(2f);
		Assert.Equal(315f, jhilri.layer_right.transform.localPosition.x, 3);
		Assert.Equal(-7f, X(6), 3);
		Assert.True(Shown(spots[0], 2));
		// Ribs and LungsAside replay the next steps within this same test, so the lung positions
		// are checked after the membrane layers.
		Ribs();
		Assert.True(Shown(lungC.transform.GetChild(1).gameObject, 0));
		LungsAside();
		Assert.Equal(310f, jhilri.lung_right.transform.localPosition.x, 3);
		Assert.Equal(-310f, lungLeft.transform.localPosition.x, 3);
		Assert.Equal(-7f, X(7), 3);
		Assert.True(Shown(veins.transform.GetChild(0).gameObject, 2));
	}

	[Fact]
	public void ElevenRibCutsThenTheSkeletonGoesOutOnTheHandTray()
	{
		Opening();
		LayersAside();
		Drop(6, spots[0]);
		Assert.Equal("Untagged", plier.tag);
		Engine.Run(0.5f);
		Assert.True(spots[0].transform.GetChild(0).gameObject.activeSelf);
		Engine.Run(0.7f);
		Assert.Equal("MovingToolsTag", plier.tag);
		// The drop on spots[0] is the first cut, and these ten drags are cuts 2 to 11, so
		// collision_no must end at 11.
		for (int k = 1; k < 11; k++) { Move(spots[k], plier.Drag); Engine.Run(1.2f); }
		Assert.Equal(11, plier_collider.collision_no);
		Engine.Run(1.4f);
		Assert.Equal(new Vector3(94f, -480f, 0f), handTray.transform.localPosition);
		Assert.True(Shown(skeletonBack, 0));
		Assert.Equal(616f, X(6), 3);
		// Dragging the plier onto the hand tray re-parents the skeleton to it. After 1.6 seconds
		// the skeleton is hidden and the membrane tool has its tag again.
		Move(handTray, plier.skeletoncut_drag);
		Assert.Same(handTray.transform, skeleton.transform.parent);
		Engine.Run(1.6f);
		Assert.False(Shown(skeleton));
		Assert.Equal("MovingToolsTag", jhilri.tag);
		Assert.True(Shown(lungC.transform.GetChild(1).gameObject, 0));
	}

	[Fact]
	public void FourScissorCutsLeaveBothBladesStraightThenTheTongsTakeTheHeartToTheHandTray()
	{
		Chest();
		Drop(7, veins.transform.GetChild(0).gameObject);
		for (int k = 1; k < 4; k++)
		{
			Engine.Run(2.4f, 0.03f);
			Assert.True(Shown(veins.transform.GetChild(k - 1).gameObject, 0));
			foreach (int blade in new[] { 0, 1 })
				Assert.Equal(0f, (scissors.transform.GetChild(blade).localRotation.eulerAngles.z + 180f) % 360f - 180f, 2);
			Move(veins.transform.GetChild(k).gameObject, scissors.scissor_drag);
		}
		Engine.Run(3.6f);
		Assert.Equal(616f, X(7), 3);
		Assert.Equal(-7f, X(8), 3);
		Assert.Equal("HeartTag", heart.tag);
		Assert.True(Shown(heart, 0));
		Drop(8, heart);
		Assert.Same(tongs.transform, heart.transform.parent);
		Engine.Run(1.6f);
		// The tongs are dragged to the hand tray with an offset of 67, -226. After 2.6 seconds the
		// heart sits on the tray, is retagged FreshHeartTag and shows its fresh sprite.
		Move(handTray, tongs.MovingTongDrag, 67f, -226f);
		Engine.Run(2.6f);
		Assert.Same(handTray.transform, heart.transform.parent);
		Assert.Equal("FreshHeartTag", heart.tag);
		Assert.Equal("Zoom_Gameplay_2/heart insides/heart/1", heart.GetComponent<Image>().sprite.name);
		Assert.False(tongs.gameObject.activeSelf);
		Assert.Equal("TrayTongs", trays[8].tag);
		Assert.True(Shown(veins.transform.GetChild(3).gameObject, 3));
	}

	[Fact]
	public void FourPipesGoInThenTheFreshHeartIsPlacedAndThePipesClickedAndTheSewingTrayComes()
	{
		Chest();
		HeartOut();
		HeartMachine_Animation pump = heartMachine.GetComponent<HeartMachine_Animation>();
		for (int k = 0; k < 4; k++)
		{
			Assert.Equal("PipeTag", pipes[k].tag);
			// Each pipe keeps PipeTag until it is dragged to its vein, and it must be parented to
			// that vein straight after the drag.
			Move(veins.transform.GetChild(k).gameObject, () => pump.drag_pipes(pipes[k]));
			Assert.Same(veins.transform.GetChild(k), pipes[k].transform.parent);
			Engine.Run(1.1f);
		}
		Engine.Run(4f);
		Assert.Equal(190f, handTray.transform.localPosition.x, 3);
		Assert.Equal("FreshHeartColliderTag", freshTarget.tag);
		Assert.True(Shown(freshTarget, 0));
		Move(freshTarget, heart.GetComponent<Heart_Animation>().HeartDrag);
		Assert.Same(wound.transform.GetChild(0), heart.transform.parent);
		Assert.Equal("Untagged", heart.tag);
		// pipes[0] is clicked twice, so four clicks have happened by the X(9) check. The next tray
		// arrives only after pipes[3] is clicked, so a repeated pipe does not count in place of a
		// missing one.
		pump.click_pipes(pipes[0]);
		for (int k = 0; k < 3; k++) pump.click_pipes(pipes[k]);
		Engine.Run(1.5f);
		Assert.NotEqual(-7f, X(9), 3);
		pump.click_pipes(pipes[3]);
		Assert.All(pipes, p => Assert.Same(heartMachine.transform, p.transform.parent));
		Engine.Run(1.5f);
		Assert.Equal(-7f, X(9), 3);
		Assert.True(Shown(veins.transform.GetChild(3).gameObject, 2));
	}

	[Fact]
	public void FourVeinsAreSewnThenTheTongsHoldTheFreshHeartUntilItBeats()
	{
		Chest();
		HeartOut();
		HeartMachine();
		MoveTool tray = Pick(9);
		Move(veins.transform.GetChild(0).gameObject, tray.Drag);
		scissor_collider any = veins.transform.GetChild(0).GetComponent<scissor_collider>();
		// Every later stitch goes through vein 0's collider, and the closing test calls Sew_Drag
		// the same way.
		for (int k = 1; k < 4; k++) { Engine.Run(1f); Move(veins.transform.GetChild(k).gameObject, () => any.Sew_Drag(sew)); }
		Engine.Run(1f);
		Assert.All(Children(veins), v => Assert.True(Shown(v, 1) && !Shown(v, 0)));
		Engine.Run(3.2f);
		Assert.Equal(616f, X(9), 3);
		Assert.Equal(-7f, X(8), 3);
		Assert.True(Shown(GameObject.Find("tong_hint2")));
		Assert.Equal(10, ToolNo);
		Drop(8, freshTarget);
		Assert.Same(freshTarget.transform, tongs.transform.parent);
		Engine.Run(3.5f);
		Assert.StartsWith("Heart/fresh/", heart.GetComponent<Image>().sprite.name);
		// The heartbeat sound must have played exactly once by the time the fresh sprite shows.
		Assert.Equal(1, Seen("sound _heartbeat"));
		Engine.Run(2.5f);
		Assert.Equal(11, ToolNo);
		Assert.Equal(616f, X(8), 3);
		Assert.Equal("JhilriClickTag2", jhilri.tag);
	}

	[Fact]
	public void LungsAndSkeletonComeBackElevenClipsGoOnAndTheMembraneLayersGoBack()
	{
		HeartSwap();
		jhilri.JhilriPointerClick();
		Engine.Run(1.7f);
		Assert.Equal(-180f, lungLeft.transform.localPosition.x, 3);
		jhilri.JhilriBeginDrag();
		Move(lungC.transform.GetChild(2).gameObject, jhilri.JhilriDrag);
		Engine.Run(0.2f);
		jhilri.JhilriPointerClick();
		Engine.Run(3.5f);
		Assert.Equal(180f, jhilri.lung_right.transform.localPosition.x, 3);
		GameObject bones = GameObject.Find("tissue");
		// GameObject.Find returns a "tissue" object here, and the check is only that its parent is
		// named skeleton_cut once the lungs are back.
		Assert.Equal("skeleton_cut", bones.transform.parent.name);
		Assert.Equal(-7f, X(10), 3);
		Assert.Equal(12, ToolNo);
		MoveTool clips = trays[10].GetComponent<MoveTool>();
		// Every spot gets a clip through its own cycle of Pick, drag, EndDrag and a 0.35 second
		// wait. The clip child must show before EndDrag is called.
		foreach (GameObject spot in spots)
		{
			Pick(10);
			Move(spot, clips.Drag);
			Assert.True(Shown(spot, 1));
			clips.EndDrag();
			Engine.Run(0.35f);
		}
		Assert.Equal("skeleton_cut", spots[0].transform.parent.parent.name);
		Engine.Run(1.2f);
		Assert.Equal(616f, X(10), 3);
		jhilri.JhilriPointerClick();
		Engine.Run(1.7f);
		Assert.Equal(-121f, layerLeft.transform.localPosition.x, 3);
		jhilri.JhilriBeginDrag();
		Move(jhilriGoBack, jhilri.JhilriDrag);
		Engine.Run(0.2f);
		jhilri.JhilriPointerClick();
		Engine.Run(3.5f);
		Assert.Equal(112f, jhilri.layer_right.transform.localPosition.x, 3);
		// When the layers are back, the membrane tool returns to tray 5, the handle is untagged
		// and the spreader hint shows, which hands control to the closing step.
		Assert.Same(trays[5].transform, jhilri.transform.parent);
		Assert.Equal(616f, X(5), 3);
		Assert.Equal("Untagged", handle.tag);
		Assert.True(Shown(jhilri.strecher_hint));
	}

	[Fact]
	public void SpreaderClosesInNineTapsThenEightStitchesAndTheSewingTrayGoesBack()
	{
		HeartSwap();
		Closing();
		// Nine taps close the wound to width 0, which undoes the nine opening taps.
		Taps(handle.transform.parent.parent.GetComponent<StrecherAnimation>().handle_click, 9);
		Assert.Equal(0f, wound.GetComponent<RectTransform>().sizeDelta.x);
		Assert.Equal(0f, wound.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.x);
		Engine.Run(3.5f);
		Assert.Equal(-7f, X(9), 3);
		Assert.All(Children(stitches), s => Assert.True(s.tag == "StitchCutColliderTag" && Shown(s, 0)));
		MoveTool tray = Pick(9);
		Move(stitches.transform.GetChild(0).gameObject, tray.Drag);
		scissor_collider any = veins.transform.GetChild(0).GetComponent<scissor_collider>();
		for (int k = 1; k < 8; k++) { Engine.Run(1f); Move(Children(stitches)[k], () => any.Sew_Drag(sew)); }
		Engine.Run(1f);
		Assert.All(Children(stitches), s => Assert.True(Shown(s, 0) && !s.GetComponent<BoxCollider2D>().enabled));
		// The count must reach 12: eight for the stitches sewn here and four that the assert sets
		// aside.
		Assert.Equal(8, Seen("sound _stitchesSound") - 4);
		Engine.Run(2.6f);
		Assert.Same(trays[9].transform, sew.transform.parent);
		Assert.Equal(616f, X(9), 3);
		Assert.Equal(-7f, X(11), 3);
	}

	[Fact]
	public void MedicinePoursOnThePatchThenTheBottleGoesBackAndTheBandageHintsShow()
	{
		HeartSwap();
		Closing();
		Stitching();
		MoveMedicine tray = trays[11].GetComponent<MoveMedicine>();
		tray.BeginDrag();
		GameObject bottle = trays[11].transform.GetChild(0).gameObject, cap = trays[11].transform.GetChild(1).gameObject;
		Assert.True(Shown(cap));
		Move(medicine, tray.Drag);
		Assert.Same(medicine.transform, bottle.transform.parent);
		Engine.Run(1.3f);
		// Halfway through the pour the medicine's alpha must sit between 0.3 and 0.6, and the
		// bottle's particle system must be playing.
		Assert.InRange(Engine.Alpha(medicine.GetComponent<Image>()), 0.3f, 0.6f);
		Assert.True(bottle.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
		Engine.Run(1.3f);
		Assert.Same(trays[11].transform, bottle.transform.parent);
		Assert.False(Shown(bottle) || Shown(cap));
		Engine.Run(2.4f);
		Assert.Equal(616f, X(11), 3);
		Assert.Equal(-7f, X(12), 3);
		Assert.All(Children(bandageC), b => Assert.True(Shown(b) && Shown(b, 0)));
		Assert.True(bandageC.transform.GetChild(6).GetChild(0).GetComponent<TweenPosition>().enabled);
	}

	[Fact]
	public void SevenBandageTurnsThenWellDoneUnlocksTheNextCharacterAndTheGiftOpens()
	{
		HeartSwap();
		Closing();
		Stitching();
		Medicine();
		GameObject[] segments = Children(bandageC);
		BandageCollider wrap = segments[0].GetComponent<BandageCollider>();
		Drop(12, segments[6]);
		// Segment 6 is wrapped by the drop and segments 5 to 0 by the drags, seven turns in all.
		// Each turn first requires the previous segment to be fully filled and the next one's
		// collider to be enabled.
		for (int k = 5; k >= 0; k--)
		{
			Engine.Run(2.6f);
			Assert.Equal(1f, segments[k + 1].GetComponent<Image>().fillAmount);
			Assert.True(segments[k].GetComponent<BoxCollider2D>().enabled);
			Move(segments[k], () => wrap.BanadageDrag(bandage));
		}
		Engine.Run(2.1f);
		Assert.Equal(1f, segments[0].GetComponent<Image>().fillAmount);
		// The unlock flag is still false right after the last wrap and is set only after the later
		// 2.6 second wait, when the well-done panel has scaled in.
		Assert.False(MyUtils.GetBool(MyConstants.CHAACTER_2));
		Engine.Run(2.6f);
		Assert.Equal(616f, X(12), 3);
		Assert.Equal(new Vector3(1f, 1f, 1f), wellDone.transform.GetChild(1).localScale);
		Assert.True(Shown(wellDone, 0));
		Assert.True(MyUtils.GetBool(MyConstants.CHAACTER_2));

		ToolsMoveOut_2 end = manager.GetComponent<ToolsMoveOut_2>();
		// With character 2 selected, WellDone unlocks character 3. With character 3 selected and
		// both flags cleared, it sets neither flag.
		MyUtils.SetInt(MyConstants.SELECTED_CHARACTER, 2);
		end.StartCoroutine("WellDone");
		Engine.Run(0.5f);
		Assert.True(MyUtils.GetBool(MyConstants.CHAACTER_3));
		MyUtils.SetInt(MyConstants.SELECTED_CHARACTER, 3);
		MyUtils.SetBool(MyConstants.CHAACTER_2, false);
		MyUtils.SetBool(MyConstants.CHAACTER_3, false);
		end.StartCoroutine("WellDone");
		Engine.Run(0.5f);
		Assert.False(MyUtils.GetBool(MyConstants.CHAACTER_2) || MyUtils.GetBool(MyConstants.CHAACTER_3));

		end.HomeClicked("Gift");
		Assert.True(giftParent.activeSelf);
		Engine.Run(2.1f);
		// After 2.1 seconds on the gift screen, exactly one Unity Ads ad must have been shown.
		Assert.Equal(1, Seen("ad shown: Unity Ads"));
		end.HomeClicked("SelectionScreen");
		// A single Engine.Step is enough for the scene to load before loadedLevelName is read.
		Engine.Step();
		Assert.Equal("SelectionScreen", Application.loadedLevelName);
	}
}
