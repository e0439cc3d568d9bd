/*
 * Plays each factory mini-game scene in simulated time. Each LayOut helper adds the scene script
 * and its collider objects, assigns sounds and wires buttons by name. A happy-path test then plays
 * the steps in order and checks the scene number reached. A paired test repeats or reorders input
 * and checks that nothing extra moves or counts. Counters are read back from GameManager.Instance,
 * and asserting a count of 1 needs it to start at 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FactoryTests : Scene
{
	/// <summary>
	/// The eight objects the basket must accept. bouquet1 is not in the list, and the second garage
	/// test drops it to check that the basket ignores it.
	/// </summary>
	static readonly string[] garageItems = { "cap1", "cap2", "sheet1", "sheet2", "blackShape1", "blackShape2", "ribbon1", "ribbon2" };

	/// <summary>
	/// Returns the garage script so callers can hand it to WireNext for its next-scene method.
	/// </summary>
	static garage LayOutGarage ()
	{
		garage scene = Add<garage> ("garage");
		basketScript basket = Add<basketScript> ("basket");
		basket.dragSound = Sound ("dragSound");
		basket.workDoneSound = Sound ("workDoneSound");
		return scene;
	}

	[Fact]
	public void GarageTakesTheEightItemsThenLeadsToScene2 ()
	{
		garage scene = LayOutGarage ();
		// Every item gets Drag first, because the loop below checks that each item loses its Drag
		// once the basket takes it.
		foreach (string item in garageItems)
			Obj (item).AddComponent<Drag> ();
		WireNext (scene, "showNextScene");
		Player.Frame ();

		// nextBtn must stay disabled until the eighth item has been dropped.
		foreach (string item in garageItems) {
			Assert.False (Enabled ("nextBtn"));
			Drop (item, "basket");
			Assert.Null (Obj (item).GetComponent<Drag> ());
		}
		// One more second runs before Next expects scene 2.
		Player.Run (1);
		Next (2);
	}

	[Fact]
	public void GarageBasketCountsAnItemOnceAndOtherObjectsNever ()
	{
		LayOutGarage ();
		Obj ("cap1").AddComponent<Drag> ();
		Obj ("bouquet1").AddComponent<Drag> ();
		Player.Frame ();

		// A second touch of the same item must not count it again, so garageItemsCount stays 1.
		// bouquet1 keeps its Drag because the basket never takes it.
		Drop ("cap1", "basket");
		Player.Touch (Obj ("cap1"), Obj ("basket"));
		Drop ("bouquet1", "basket");
		Assert.Equal (1, GameManager.Instance.garageItemsCount);
		Assert.NotNull (Obj ("bouquet1").GetComponent<Drag> ());
	}

	/// <summary>
	/// Each boll is named cotton{boll}{plant} and tagged plant{plant}Cotton. For example, cotton23
	/// is boll 2 of plant 3 and gets plant3Cotton.
	/// </summary>
	static void LayOutCotton ()
	{
		Add<cottonCuttingScript> ("cottonCutting");
		Add<cottonCollider> ("sezer");
		Add<cottonCollider> ("sackFront");
		for (int plant = 1; plant <= 4; plant++)
			for (int boll = 1; boll <= 3; boll++)
				Obj ("cotton" + boll + plant).tag = "plant" + plant + "Cotton";
	}

	[Fact]
	public void CottonIsCutElevenTimesThenEightBollsGoInTheSack ()
	{
		LayOutCotton ();
		WireNext (Obj ("cottonCutting").GetComponent<cottonCuttingScript> (), "showNextScene");
		// The scissors still have no Drag at 0.5 s, so the cuts start only after a further 0.6 s.
		Player.Run (0.5f);
		Assert.Null (Obj ("sezer").GetComponent<Drag> ());
		Player.Run (0.6f);

		// Eleven cuts: all three bolls on plants 1, 2 and 4, but only two on plant 3. cotton33 is
		// left uncut, and each cut gets 3.1 s before the next.
		string[] cuts = { "cotton11", "cotton21", "cotton31", "cotton12", "cotton22", "cotton32", "cotton13", "cotton23", "cotton14", "cotton24", "cotton34" };
		foreach (string boll in cuts) {
			Drop ("sezer", boll);
			Player.Run (3.1f);
		}
		Player.Run (1);
		// After the last cut the scissors sit at x -6.4. The cut cotton14 has lost its Drag, while
		// the uncut cotton33 keeps it.
		Assert.Equal (-6.4f, At ("sezer").x, 3);
		Assert.NotNull (Obj ("cotton33").GetComponent<Drag> ());
		Assert.Null (Obj ("cotton14").GetComponent<Drag> ());

		// Only the eight cut bolls of plants 1 to 3 go in the sack. nextBtn stays off until the
		// eighth, then scene 8 follows.
		string[] picked = { "cotton11", "cotton21", "cotton31", "cotton12", "cotton22", "cotton32", "cotton13", "cotton23" };
		foreach (string boll in picked) {
			Assert.False (Enabled ("nextBtn"));
			Drop (boll, "sackFront");
		}
		Player.Run (0.6f);
		Next (8);
	}

	[Fact]
	public void BusyScissorsCutNothingElseAndNoBollTwice ()
	{
		// The scissors are busy cutting cotton14, so touching cotton21 is ignored. A second drop
		// on cotton14 after its cut also doesn't count, leaving cottonCuttingCount at 1 and the
		// scissors still draggable.
		LayOutCotton ();
		Player.Run (1.1f);
		Drop ("sezer", "cotton14");
		Player.Touch (Obj ("sezer"), Obj ("cotton21"));
		Player.Run (3.1f);
		Drop ("sezer", "cotton14");
		Player.Run (3.1f);
		Assert.Equal (1, GameManager.Instance.cottonCuttingCount);
		Assert.NotNull (Obj ("sezer").GetComponent<Drag> ());
	}

	static polyesterCuttingScript LayOutCloth ()
	{
		// The cloth starts at fillAmount 0 so it can be watched unrolling. piece1 and piece2 start
		// hidden and appear one per round.
		polyesterCuttingScript scene = Add<polyesterCuttingScript> ("polyesterCutting");
		scene.cottonPiece = Obj ("cottonPiece");
		scene.cottonPiece.GetComponent<Image> ().fillAmount = 0;
		Wire ("cottonRol", scene, "cottonRoleBtn");
		Wire ("machineOnBtn", scene, "machineOnBtn");
		Hide ("piece1", "piece2");
		return scene;
	}

	[Fact]
	public void ClothIsUnrolledAndCutTwiceThenLeadsToScene12 ()
	{
		polyesterCuttingScript scene = LayOutCloth ();
		WireNext (scene, "showNextScene");
		Image cloth = scene.cottonPiece.GetComponent<Image> ();
		Player.Frame ();

		Click ("cottonRol");
		// The peak fill over 2.1 s must pass 0.98 while the fill afterwards is back at 0. So the
		// cloth fills fully, then resets as piece1 is shown.
		Assert.True (RunMax (2.1f, () => cloth.fillAmount) > 0.98f);
		Assert.Equal (0, cloth.fillAmount);
		Assert.True (Shown ("piece1"));
		Click ("machineOnBtn");
		Player.Run (7.6f);
		// The first cut leaves piece1 at x 4.89 and doesn't yet enable nextBtn. The second round
		// runs 8.1 s and leaves piece2 at 1.01 before scene 12.
		Assert.Equal (4.89f, At ("piece1").x, 3);
		Assert.False (Enabled ("nextBtn"));

		Click ("cottonRol");
		Player.Run (2.1f);
		Assert.True (Shown ("piece2"));
		Click ("machineOnBtn");
		Player.Run (8.1f);
		Assert.Equal (1.01f, At ("piece2").x, 3);
		Next (12);
	}

	[Fact]
	public void ClothMachineDoesNothingBeforeTheClothIsUnrolled ()
	{
		LayOutCloth ();
		Player.Frame ();
		// Clicking the machine before unrolling leaves cutterMachine at x 0 and piece1 hidden even
		// after 8 s.
		Click ("machineOnBtn");
		Player.Run (8);
		Assert.Equal (0, At ("cutterMachine").x);
		Assert.False (Shown ("piece1"));
	}

	static sheetCuttingScript LayOutSheet ()
	{
		// Adds 79 hidden dots tagged dots for the marker to reveal. machineHand also starts hidden
		// until sketching ends.
		sheetCuttingScript scene = Add<sheetCuttingScript> ("sheetCutting");
		Add<dotsCollider> ("marker");
		foreach (string button in new[] { "trainOnBtn", "trainCloseBtn", "machineOnBtn" })
			Wire (button, scene, button);
		for (int i = 1; i <= 79; i++) {
			Obj ("dot" + i).tag = "dots";
			Hide ("dot" + i);
		}
		Hide ("machineHand");
		return scene;
	}

	/// <summary>
	/// The same play is checked with each next-scene method wired, leading to scene 5, 15 or 17.
	/// </summary>
	[Theory]
	[InlineData ("showNextScene", 5)]
	[InlineData ("showNextScene1", 15)]
	[InlineData ("showNextScene2", 17)]
	public void SheetIsSketchedOnSeventyNineDotsAndCut (string nextMethod, int nextScene)
	{
		WireNext (LayOutSheet (), nextMethod);
		Player.Frame ();

		Click ("trainOnBtn");
		Player.Run (2);
		Assert.Equal (0.07f, At ("plasticSheet").x, 3);
		Click ("trainCloseBtn");
		Assert.True (Obj ("sketchHand").GetComponent<Animator> ().enabled);
		// Each marker touch shows its dot at once. After all 79, the machine is at y 6.58 within
		// 1.1 s and machineHand is shown.
		for (int i = 1; i <= 79; i++) {
			Player.Touch (Obj ("marker"), Obj ("dot" + i));
			Assert.True (Shown ("dot" + i));
		}
		Player.Run (1.1f);
		Assert.Equal (6.58f, At ("machine").y, 3);
		Assert.True (Shown ("machineHand"));

		// The cut hides the sheet and every dot and shows wastedPiece and cuttedPiece.
		Click ("machineOnBtn");
		Player.Run (1.1f);
		Assert.False (Shown ("plasticSheet"));
		Assert.True (Shown ("wastedPiece") && Shown ("cuttedPiece"));
		Assert.False (Shown ("dot1") || Shown ("dot79"));
		Player.Run (2.5f);
		Next (nextScene);
	}

	[Fact]
	public void SheetMarkerCountsADotOnceAndTheCloseAndMachineButtonsWaitForTheBelt ()
	{
		// With the belt never started, trainCloseBtn doesn't enable the sketch animator and
		// machineOnBtn doesn't move the machine. Touching dot1 twice counts once.
		LayOutSheet ();
		Player.Frame ();
		Click ("trainCloseBtn");
		Click ("machineOnBtn");
		Player.Run (1.1f);
		Assert.False (Obj ("sketchHand").GetComponent<Animator> ().enabled);
		Assert.Equal (0, At ("machine").y);
		Player.Touch (Obj ("marker"), Obj ("dot1"));
		Player.Touch (Obj ("marker"), Obj ("dot1"));
		Assert.Equal (1, GameManager.Instance.dotsCount);
	}

	static shapeMakingScript LayOutShapes ()
	{
		// Shared by the shape and cotton pad tests, which use the same scene script and its
		// machineOnBtn.
		shapeMakingScript scene = Add<shapeMakingScript> ("shapeMaking");
		scene.playBtnSound = Sound ("playBtnSound");
		scene.shapeMakingSound = Sound ("shapeMakingSound");
		scene.clickingSound = Sound ("clickingSound");
		Wire ("machineOnBtn", scene, "machineOnBtn");
		return scene;
	}

	static void LayOutShapeMachine ()
	{
		shapeMakingCollider machine = Add<shapeMakingCollider> ("shapeMachine");
		machine.draggingSound = Sound ("draggingSound");
		machine.machineSound = Sound ("machineSound");
		machine.workDoneSound = Sound ("workDoneSound");
	}

	[Theory]
	[InlineData ("showNextScene", 4)]
	[InlineData ("showNextScene1", 13)]
	public void ShapesAreMadeFromFourSheetsInTurn (string nextMethod, int nextScene)
	{
		WireNext (LayOutShapes (), nextMethod);
		LayOutShapeMachine ();
		Player.Frame ();

		Click ("machineOnBtn");
		// Run times after each drop, long enough for that sheet's anaar shape to be parented to
		// shapesLine. Before each drop the following sheet has no Drag, so sheets go in one at a
		// time.
		float[] sequence = { 18.9f, 20.9f, 18.9f };
		for (int sheet = 1; sheet <= 3; sheet++) {
			Assert.Null (Obj ("sheet" + (sheet + 1)).GetComponent<Drag> ());
			Drop ("sheet" + sheet, "shapeMachine");
			Player.Run (sequence[sheet - 1]);
			Assert.Same (Obj ("shapesLine").transform, Obj ("anaar" + sheet).transform.parent);
		}
		// After three shapes shapesLine is at x 16.02. The fourth takes 12 s and leaves anaar4 at
		// y -0.81.
		Assert.Equal (16.02f, At ("shapesLine").x, 3);
		Drop ("sheet4", "shapeMachine");
		Player.Run (12);
		Assert.Equal (-0.81f, At ("anaar4").y, 3);
		Next (nextScene);
	}

	[Fact]
	public void ShapeMachineButtonWorksOnce ()
	{
		LayOutShapes ();
		LayOutShapeMachine ();
		Player.Frame ();
		// The double click must not block play: sheet1 is still taken and loses its Drag.
		Click ("machineOnBtn");
		Click ("machineOnBtn");
		Drop ("sheet1", "shapeMachine");
		Assert.Null (Obj ("sheet1").GetComponent<Drag> ());
	}

	[Fact]
	public void CottonPadsAreFilledFromFourSheetsInTurn ()
	{
		WireNext (LayOutShapes (), "showNextScene1");
		cottonPadCollider machine = Add<cottonPadCollider> ("padMachine");
		machine.draggingSound = Sound ("draggingSound");
		machine.machineSound = Sound ("machineSound");
		machine.workDoneSound = Sound ("workDoneSound");
		machine.cottonPad = Obj ("cottonPad");
		Image pad = machine.cottonPad.GetComponent<Image> ();
		// The pad starts empty and all four anaar shapes hidden.
		pad.fillAmount = 0;
		Hide ("anaar1", "anaar2", "anaar3", "anaar4");
		Player.Frame ();

		Click ("machineOnBtn");
		float[] sequence = { 20.9f, 22.9f, 20.9f, 12.4f };
		// Each sheet fills the pad past 0.98, then empties it to 0 and shows only its own anaar.
		// The run times per sheet are 20.9, 22.9, 20.9 and 12.4 s.
		for (int sheet = 1; sheet <= 4; sheet++) {
			Drop ("sheet" + sheet, "padMachine");
			Assert.True (RunMax (sequence[sheet - 1], () => pad.fillAmount) > 0.98f);
			Assert.Equal (0, pad.fillAmount);
			Assert.True (Shown ("anaar" + sheet));
			Assert.False (sheet < 4 && Shown ("anaar" + (sheet + 1)));
		}
		Next (13);
	}
}
