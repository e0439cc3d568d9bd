/*
 * Plays the production-line scenes (texture pressing, diaper assembly, water testing, packing,
 * stamping, box loading and two tractor scenes) in simulated time. Each LayOut helper adds one
 * scene script, assigns its sounds and object fields, and wires buttons by name to script methods.
 * It also hides the objects that should appear later. Some buttons call a method of another name,
 * such as trainCloseBtn calling trainOffBtn or offButton. Happy-path tests click in the order the
 * scene needs and check positions, visibility and the scene reached. Paired tests press buttons
 * early or twice and check that nothing moves, shows or counts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LineTests : Scene
{
	static textureScript LayOutTexture ()
	{
		textureScript scene = Add<textureScript> ("texture");
		foreach (string button in new[] { "trainOnBtn", "trainCloseBtn", "machineOnBtn" })
			Wire (button, scene, button);
		// machineHand and texture start hidden so the test can check each appears only at its own
		// step.
		Hide ("machineHand", "texture");
		return scene;
	}

	[Fact]
	public void TextureIsPressedOnThePieceThenLeadsToScene6 ()
	{
		WireNext (LayOutTexture (), "showNextScene");
		Player.Frame ();

		// The belt needs 2 s to bring cuttedPiece to x 0.33. Closing it then moves textureMachine
		// to y 2.1 within 1 s and shows machineHand.
		Click ("trainOnBtn");
		Player.Run (2);
		Assert.Equal (0.33f, At ("cuttedPiece").x, 3);
		Click ("trainCloseBtn");
		Player.Run (1);
		Assert.Equal (2.1f, At ("textureMachine").y, 3);
		Assert.True (Shown ("machineHand"));
		Click ("machineOnBtn");
		Player.Run (1);
		Assert.True (Shown ("texture"));
		// texture is shown 1 s after machineOnBtn. 3.5 s later textureMachine is at y 6.22, before
		// scene 6.
		Player.Run (3.5f);
		Assert.Equal (6.22f, At ("textureMachine").y, 3);
		Next (6);
	}

	[Fact]
	public void TextureCloseAndMachineButtonsWaitForTheBelt ()
	{
		LayOutTexture ();
		Player.Frame ();
		// Pressing close and machine before the belt has run leaves textureMachine at y 0, nothing
		// shown and nextBtn off after 4 s.
		Click ("trainCloseBtn");
		Click ("machineOnBtn");
		Player.Run (4);
		Assert.Equal (0, At ("textureMachine").y);
		Assert.False (Shown ("machineHand") || Shown ("texture"));
		Assert.False (Enabled ("nextBtn"));
	}

	static diaperMakingScript LayOutDiaper ()
	{
		diaperMakingScript scene = Add<diaperMakingScript> ("diaperMaking");
		scene.leftElastic = Obj ("leftElastic");
		scene.rightElastic = Obj ("rightElastic");
		// All five buttons call methods of the same name on the diaper script.
		foreach (string button in new[] { "trainOnBtn", "trainCloseBtn", "machineOnBtn", "elasticOnBtn", "stripOnBtn" })
			Wire (button, scene, button);
		return scene;
	}

	[Fact]
	public void DiaperGetsTextureElasticsAndStripsThenLeadsToScene11 ()
	{
		diaperMakingScript scene = LayOutDiaper ();
		WireNext (scene, "showNextScene");
		Image left = scene.leftElastic.GetComponent<Image> (), right = scene.rightElastic.GetComponent<Image> ();
		// Both elastics start empty and all strips hidden, so their fill and order can be checked.
		left.fillAmount = right.fillAmount = 0;
		Hide ("strip1", "strip2", "strip3", "strip4");
		Player.Frame ();

		Click ("trainOnBtn");
		Player.Run (2);
		Click ("trainCloseBtn");
		Player.Run (1);
		// After the texture step textureMachine is at y 7.35. elasticOnBtn then fills both
		// elastics past 0.98 within 7.1 s.
		Click ("machineOnBtn");
		Player.Run (5);
		Assert.Equal (7.35f, At ("textureMachine").y, 3);
		Click ("elasticOnBtn");
		Player.Run (7.1f);
		Assert.True (left.fillAmount > 0.98f && right.fillAmount > 0.98f);
		// Strips appear from the last one: strip4 is shown after 1.1 s while strip3 and strip1 are
		// still hidden. All are shown 7.5 s later.
		Click ("stripOnBtn");
		Player.Run (1.1f);
		Assert.True (Shown ("strip4"));
		Assert.False (Shown ("strip3") || Shown ("strip1"));
		Player.Run (7.5f);
		Assert.True (Shown ("strip3") && Shown ("strip2") && Shown ("strip1"));
		Next (11);
	}

	[Fact]
	public void DiaperCloseAndMachineButtonsWaitForTheBelt ()
	{
		LayOutDiaper ();
		Player.Frame ();
		// Without the belt neither textureMachine nor elasticMachine leaves y 0.
		Click ("trainCloseBtn");
		Click ("machineOnBtn");
		Player.Run (5);
		Assert.Equal (0, At ("textureMachine").y);
		Assert.Equal (0, At ("elasticMachine").y);
	}

	static pamperQAScript LayOutWaterTest ()
	{
		pamperQAScript scene = Add<pamperQAScript> ("pamperQA");
		scene.waterLayer = Obj ("waterLayer");
		// The water layer starts at 0.6 fill, and each round drains 0.2 of it.
		scene.waterLayer.GetComponent<Image> ().fillAmount = 0.6f;
		foreach (string button in new[] { "trainOnBtn", "trainCloseBtn", "waterHandle" })
			Wire (button, scene, button);
		return scene;
	}

	[Fact]
	public void WaterTestDrainsTwoRoundsThenLeadsToScene10 ()
	{
		pamperQAScript scene = LayOutWaterTest ();
		WireNext (scene, "showNextScene");
		Image water = scene.waterLayer.GetComponent<Image> ();
		Player.Frame ();

		// Per round, the line stops at x 3 and then 10.56, and the water drops to 0.4 and then
		// 0.2, compared to two decimals. After round two trainOnBtn is disabled, and scene 10
		// follows 0.5 s later.
		float[] stops = { 3f, 10.56f }, drained = { 0.4f, 0.2f };
		for (int round = 0; round < 2; round++) {
			Assert.False (Enabled ("nextBtn"));
			Click ("trainOnBtn");
			Player.Run (2);
			Assert.Equal (stops[round], At ("line").x, 3);
			Click ("trainCloseBtn");
			Click ("waterHandle");
			Player.Run (6.2f);
			Assert.Equal (drained[round], water.fillAmount, 2);
		}
		Assert.False (Enabled ("trainOnBtn"));
		Player.Run (0.5f);
		Next (10);
	}

	[Fact]
	public void WaterHandleWaitsForTheLineToStop ()
	{
		pamperQAScript scene = LayOutWaterTest ();
		Player.Frame ();
		// waterHandle is clicked while the line is still moving. After 7 s the water is still 0.6
		// and scene.flag is still false.
		Click ("trainOnBtn");
		Click ("waterHandle");
		Player.Run (7);
		Assert.Equal (0.6f, scene.waterLayer.GetComponent<Image> ().fillAmount);
		Assert.False (scene.flag);
	}

	static pamperPAckingScript LayOutPacking ()
	{
		pamperPAckingScript scene = Add<pamperPAckingScript> ("pamperPacking");
		foreach (string button in new[] { "trainOnBtn", "trainCloseBtn" })
			Wire (button, scene, button);
		// packedDiaper and packedDiaper1 start hidden. Each replaces diaper or diaper1 in its
		// round.
		Hide ("packedDiaper", "packedDiaper1");
		return scene;
	}

	[Fact]
	public void TwoDiapersArePackedThenLeadsToScene9 ()
	{
		WireNext (LayOutPacking (), "showNextScene");
		Player.Frame ();

		// Round one stops the line at x 3 and packs diaper, with nextBtn still off. Round two
		// stops at 10.56 and packs diaper1 before scene 9.
		Click ("trainOnBtn");
		Player.Run (2);
		Assert.Equal (3f, At ("line").x, 3);
		Click ("trainCloseBtn");
		Player.Run (3);
		Assert.True (Shown ("packedDiaper") && !Shown ("diaper"));
		Assert.False (Shown ("packedDiaper1") || Enabled ("nextBtn"));
		Click ("trainOnBtn");
		Player.Run (2);
		Assert.Equal (10.56f, At ("line").x, 3);
		Click ("trainCloseBtn");
		Player.Run (3.5f);
		Assert.True (Shown ("packedDiaper1") && !Shown ("diaper1"));
		Next (9);
	}

	[Fact]
	public void PackingWaitsForTheLineToArrive ()
	{
		LayOutPacking ();
		Player.Frame ();
		// Closing after only 1 s of travel, before the line reaches x 3, never packs the diaper.
		Click ("trainOnBtn");
		Player.Run (1);
		Click ("trainCloseBtn");
		Player.Run (3);
		Assert.False (Shown ("packedDiaper"));
	}

	static boxPackingScript LayOutBoxPacking ()
	{
		boxPackingScript scene = Add<boxPackingScript> ("boxPacking");
		scene.clickingSound = Sound ("clickingSound");
		scene.conveyBelt = Sound ("conveyBelt");
		scene.goToNext = Sound ("goToNext");
		fillingBoxScript box = Add<fillingBoxScript> ("fillingBox");
		box.workDoneSOund = Sound ("workDoneSOund");
		box.draggingSound = Sound ("draggingSound");
		box.trukSound = Sound ("trukSound");
		Wire ("trainOnBtn", scene, "trainOnBtn");
		// trainCloseBtn calls trainOffBtn. Sides 1 and 3 share side1Close, and sides 2 and 4 share
		// side2Close.
		Wire ("trainCloseBtn", scene, "trainOffBtn");
		Wire ("side1", scene, "side1Close");
		Wire ("side3", scene, "side1Close");
		Wire ("side2", scene, "side2Close");
		Wire ("side4", scene, "side2Close");
		return scene;
	}

	[Fact]
	public void ThreeBouquetsAreBoxedAndTheBoxClosedThenLeadsToScene16 ()
	{
		WireNext (LayOutBoxPacking (), "showNextScene");
		Hide ("box1");
		Player.Frame ();

		// Each round brings the next bouquet to x -3.06 with no Drag yet. It is dropped into the
		// box only after the belt is closed.
		for (int n = 1; n <= 3; n++) {
			Click ("trainOnBtn");
			Player.Run (2);
			Assert.Equal (-3.06f, At ("bouquet" + n).x, 3);
			Assert.Null (Obj ("bouquet" + n).GetComponent<Drag> ());
			Click ("trainCloseBtn");
			Drop ("bouquet" + n, "fillingBox");
		}
		// After three bouquets trainOnBtn is disabled. side2 alone leaves box1 hidden, and box1 is
		// shown once side1 and side4 have also been clicked.
		Assert.False (Enabled ("trainOnBtn"));
		Player.Run (1);
		Click ("side2");
		Assert.False (Shown ("box1"));
		Click ("side1");
		Click ("side4");
		Assert.True (Shown ("box1"));
		Next (16);
	}

	[Fact]
	public void BouquetInTheBoxCountsOnce ()
	{
		LayOutBoxPacking ();
		Player.Frame ();
		Click ("trainOnBtn");
		Player.Run (2);
		Click ("trainCloseBtn");
		Drop ("bouquet1", "fillingBox");
		// A touch after the drop doesn't add to packingBoxCount.
		Player.Touch (Obj ("bouquet1"), Obj ("fillingBox"));
		Assert.Equal (1, GameManager.Instance.packingBoxCount);
	}

	static stampingScript LayOutStamping ()
	{
		stampingScript scene = Add<stampingScript> ("stamping");
		scene.pickigSound = Sound ("pickigSound");
		scene.workDoneSound = Sound ("workDoneSound");
		scene.cliclingSound = Sound ("cliclingSound");
		scene.goToNext = Sound ("goToNext");
		scene.beltSound = Sound ("beltSound");
		scene.showerSound = Sound ("showerSound");
		// The belt buttons call playButton and offButton. The three stickers start hidden.
		Wire ("trainOnBtn", scene, "playButton");
		Wire ("trainCloseBtn", scene, "offButton");
		Wire ("machineOnBtn", scene, "machineOnBtn");
		Hide ("stiker1", "stiker2", "stiker3");
		return scene;
	}

	[Fact]
	public void ThreeStickersAreStampedThenLeadsToScene1 ()
	{
		WireNext (LayOutStamping (), "showNextScene");
		Player.Frame ();

		// The belt stops at x 4.7, 9.5 and 14.27 after 1.5 s each. Stamping shows only that
		// round's sticker, and 1 s more passes before the next round.
		float[] stops = { 4.7f, 9.5f, 14.27f };
		for (int n = 1; n <= 3; n++) {
			Assert.False (Enabled ("nextBtn"));
			Click ("trainOnBtn");
			Player.Run (1.5f);
			Assert.Equal (stops[n - 1], At ("trainLine").x, 3);
			Click ("trainCloseBtn");
			Click ("machineOnBtn");
			Player.Run (1.1f);
			Assert.True (Shown ("stiker" + n));
			Assert.False (n < 3 && Shown ("stiker" + (n + 1)));
			Player.Run (1);
		}
		Next (1);
	}

	[Fact]
	public void StampWaitsForTheBeltToStop ()
	{
		LayOutStamping ();
		Player.Frame ();
		// machineOnBtn pressed while the belt is still running shows no sticker even after 2 s.
		Click ("trainOnBtn");
		Click ("machineOnBtn");
		Player.Run (2);
		Assert.False (Shown ("stiker1"));
	}

	static void LayOutBoxLoading ()
	{
		// The truck uses fillingBoxScript like the box-packing box. Boxes get Drag so they can be
		// dropped right after the first frame.
		boxLoadingScript scene = Add<boxLoadingScript> ("boxLoading");
		scene.clickingSound = Sound ("clickingSound");
		scene.conveyBelt = Sound ("conveyBelt");
		fillingBoxScript truck = Add<fillingBoxScript> ("trali");
		truck.workDoneSOund = Sound ("workDoneSOund");
		truck.draggingSound = Sound ("draggingSound");
		truck.trukSound = Sound ("trukSound");
		WireNext (scene, "showNextScene");
		for (int i = 1; i <= 3; i++)
			Obj ("box" + i).AddComponent<Drag> ();
	}

	[Fact]
	public void ThreeBoxesAreLoadedAndTheTruckDrivesOffThenLeadsToScene7 ()
	{
		LayOutBoxLoading ();
		Player.Frame ();

		for (int i = 1; i <= 3; i++) {
			Assert.False (Enabled ("nextBtn"));
			Drop ("box" + i, "trali");
		}
		// nextBtn is on within 5.6 s of the third box. After 10.6 s more the driver is at x 21.25
		// and box1, now its child, has world x 21.25 + 4.79.
		Player.Run (5.6f);
		Assert.True (Enabled ("nextBtn"));
		Player.Run (10.6f);
		Assert.Equal (21.25f, At ("driver").x, 3);
		Transform driver = Obj ("driver").transform;
		Assert.Same (driver, Obj ("box1").transform.parent);
		Assert.Equal (21.25f + 4.79f, Obj ("box1").transform.position.x, 3);
		Next (7);
	}

	[Fact]
	public void BoxOnTheTruckCountsOnce ()
	{
		LayOutBoxLoading ();
		Player.Frame ();
		Drop ("box1", "trali");
		// Touching box1 on trali again keeps truckBoxCount at 1.
		Player.Touch (Obj ("box1"), Obj ("trali"));
		Assert.Equal (1, GameManager.Instance.truckBoxCount);
	}

	static drivingScript LayOutDriving ()
	{
		drivingScript scene = Add<drivingScript> ("driving");
		scene.tractorSound = Sound ("tractorSound");
		scene.clickingSound = Sound ("clickingSound");
		Add<basketLoadingScript> ("truckCollider");
		Wire ("tractorFarwordBtn", scene, "farwordMovement");
		Wire ("tractorReverseBtn", scene, "reverseMovement");
		Wire ("frontTrail", scene, "openBtn");
		// The home button is the one wired to showNextScene here. bg starts at x -8.15, where
		// reversing brings it back to.
		WireNext (scene, "showNextScene", "homeBtn");
		Obj ("bg").transform.localPosition = new Vector3 (-8.15f, 0, 0);
		return scene;
	}

	// Drives to the end, opens the trailer and loads the three boxes.
	static void PlayDriving ()
	{
		LayOutDriving ();
		Player.Frame ();
		// 13.5 s forward brings bg to -48.38 with forward and trailer buttons off. After 3 s more
		// the trailer can be opened, and homeBtn stays off until the third box.
		Click ("tractorFarwordBtn");
		Player.Run (13.5f);
		Assert.Equal (-48.38f, At ("bg").x, 3);
		Assert.False (Enabled ("tractorFarwordBtn") || Enabled ("frontTrail"));
		Player.Run (3);
		Click ("frontTrail");
		Player.Run (1.2f);
		for (int i = 1; i <= 3; i++) {
			Assert.False (Enabled ("homeBtn"));
			Drop ("myBox" + i, "truckCollider");
		}
		Player.Run (1.5f);
	}

	[Fact]
	public void TractorDrivesToTheTrailerAndTakesThreeBoxesThenGoesHome ()
	{
		PlayDriving ();
		Next (0, "homeBtn");
	}

	[Fact]
	public void DrivingSceneFinishesWhenPlayedASecondTime ()
	{
		// PlayDriving runs twice with Player.Reset between, and homeBtn must be enabled at the end
		// of the second run too.
		PlayDriving ();
		Player.Reset ();
		PlayDriving ();
		Assert.True (Enabled ("homeBtn"));
	}

	[Fact]
	public void TractorReversesAndAStopBeforeTheEndNeverOpensTheTrailer ()
	{
		drivingScript scene = LayOutDriving ();
		Player.Frame ();
		Click ("tractorFarwordBtn");
		Player.Run (2);
		// Reversing after 2 s forward returns bg to -8.15 within 2.1 s and disables reverse.
		Click ("tractorReverseBtn");
		Player.Run (2.1f);
		Assert.Equal (-8.15f, At ("bg").x, 3);
		Assert.False (Enabled ("tractorReverseBtn"));
		Click ("tractorFarwordBtn");
		Player.Run (2);
		// stopMovement is sent directly. bg then stays where it stopped for 20 s, and the trailer
		// button never enables.
		scene.gameObject.SendMessage ("stopMovement");
		float stopped = At ("bg").x;
		Player.Run (20);
		Assert.Equal (stopped, At ("bg").x);
		Assert.False (Enabled ("frontTrail"));
	}

	static void LayOutGarbage ()
	{
		collectingGarbageScript scene = Add<collectingGarbageScript> ("collectingGarbage");
		scene.tractorSound = Sound ("tractorSound");
		scene.clickingSound = Sound ("clickingSound");
		Add<basketLoadingScript> ("tractor");
		Wire ("frontTrail", scene, "openBtn");
		Wire ("tractorFarwordBtn", scene, "farwordMovement");
		Wire ("tractorReverseBtn", scene, "reverseMovement");
		WireNext (scene, "showNextScene");
		// bg starts at x -8.15, the same start as the driving scene.
		Obj ("bg").transform.localPosition = new Vector3 (-8.15f, 0, 0);
	}

	[Fact]
	public void TwoBasketsAreLoadedAndTheTractorDrivesOffThenLeadsToScene14 ()
	{
		LayOutGarbage ();
		Player.Frame ();

		// After the trailer opens and both baskets drop, forward and reverse stay off at 1.9 s and
		// are on by 2.1 s, with loadedBasket1 parented to tractor. 9.6 s forward brings bg to
		// -36.7 before scene 14.
		Click ("frontTrail");
		Player.Run (1.2f);
		Drop ("loadedBasket1", "tractor");
		Drop ("loadedBasket2", "tractor");
		Player.Run (1.9f);
		Assert.False (Enabled ("tractorFarwordBtn"));
		Player.Run (0.2f);
		Assert.True (Enabled ("tractorFarwordBtn") && Enabled ("tractorReverseBtn"));
		Assert.Same (Obj ("tractor").transform, Obj ("loadedBasket1").transform.parent);
		Click ("tractorFarwordBtn");
		Player.Run (9.6f);
		Assert.Equal (-36.7f, At ("bg").x, 3);
		Next (14);
	}

	[Fact]
	public void TractorWaitsForTheBaskets ()
	{
		LayOutGarbage ();
		Player.Frame ();
		// Forward before loading leaves bg at -8.15. A drop before the trailer opens doesn't raise
		// loadedCount.
		Click ("tractorFarwordBtn");
		Player.Run (1);
		Assert.Equal (-8.15f, At ("bg").x);
		Drop ("loadedBasket1", "tractor");
		Assert.Equal (0, GameManager.Instance.loadedCount);
	}
}
