using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void MainPagePlaysMusicShowsBannerAndLoopsThePackingDemo ()
	{
		Add<BgSoundScript> ("bgSound");
		mainPageScript page = Add<mainPageScript> ("mainPage");
		Wire ("rateUs", page, "rateUs");
		Wire ("moreFun", page, "moreFun");

		Player.Run (2);
		Assert.True (Sound ("bgSound").isPlaying);
		Assert.Equal (DorbeVan.TeldetixAdPostion.Banner_Top, DorbeVan.Banner);
		Assert.Equal (0.69f, At ("line").x, 3);
		Player.Run (1.1f);
		Assert.Equal (1.44f, At ("packingMachine").y, 3);
		Assert.True (Shown ("packedDiaper1"));
		Assert.False (Shown ("diaper1"));
		Assert.True (Shown ("diaper2"));
		Player.Run (2);
		Assert.Equal (6.15f, At ("packingMachine").y, 3);
		Player.Run (3);
		Assert.True (Shown ("packedDiaper2"));
		Assert.False (Shown ("diaper2"));
		Player.Run (5);
		Assert.True (Shown ("packedDiaper3"));
		Player.Run (3);
		Assert.Equal (-4f, At ("line").x, 3);
		for (int i = 1; i <= 3; i++)
			Assert.False (Shown ("packedDiaper" + i) || Shown ("diaper" + i));
		Player.Run (0.3f);
		Assert.True (Shown ("diaper1"));
		Player.Run (3);
		Assert.True (Shown ("packedDiaper1"));

		Click ("rateUs");
		Click ("moreFun");
		Assert.Equal (2, Player.Urls.Count);
		Assert.Contains ("diaper.factory", Player.Urls[0]);
	}

	[Fact]
	public void ExitPopupOpensOnEscapeAndItsButtonsAnswer ()
	{
		ExitPopUp popup = Add<ExitPopUp> ("exitPopUp");
		popup.ExitPopBg = Obj ("ExitPopBg");
		popup.playOfMainPage = Obj ("playButton");
		popup.rateOfMainPage = Obj ("rateUs");
		popup.moreFunOfMainPage = Obj ("moreFun");
		popup.buttonAudioSource = Sound ("buttonSound");
		popup.buttonClickSound = new AudioClip ();
		popup.RateUs_Android = "market://rate";
		popup.MoreFun_Android = "market://more";
		popup.arrayOfColors = new[] { new Color (1, 0, 0), new Color (0, 1, 0), new Color (0, 0, 1) };
		foreach (string button in new[] { "NoButton", "YesButton", "rateButton", "moreFunButton" })
			Wire (button, popup, button);
		Image bg = popup.ExitPopBg.GetComponent<Image> ();
		Player.Frame ();
		Assert.False (popup.ExitPopBg.activeSelf);

		Input.Hold (KeyCode.Escape);
		Player.Frame ();
		Assert.True (popup.ExitPopBg.activeSelf);
		Assert.Contains (bg.color, popup.arrayOfColors);
		Assert.False (popup.playOfMainPage.activeSelf || popup.rateOfMainPage.activeSelf || popup.moreFunOfMainPage.activeSelf);
		Color picked = new Color (0.5f, 0.5f, 0.5f);
		bg.color = picked;
		Player.Run (0.5f);
		Assert.Equal (picked, bg.color);
		Input.Release (KeyCode.Escape);

		Click ("NoButton");
		Assert.False (popup.ExitPopBg.activeSelf);
		Assert.Equal (Color.white, bg.color);
		Assert.True (popup.playOfMainPage.activeSelf && popup.rateOfMainPage.activeSelf && popup.moreFunOfMainPage.activeSelf);
		Assert.True (popup.buttonAudioSource.isPlaying);
		Click ("rateButton");
		Click ("moreFunButton");
		Assert.Equal (new[] { "market://rate", "market://more" }, Player.Urls);
		Assert.False (Player.QuitAsked);
		Click ("YesButton");
		Assert.True (Player.QuitAsked);
	}

	[Fact]
	public void BackKeyHeldAsksForItsSceneOnceAndStopsTheMusic ()
	{
		Add<BgSoundScript> ("bgSound");
		Sound ("bgSound").Play ();
		Add<BackButton> ("backButton").goToScene = "mainPage";
		Player.Frame ();

		Input.Hold (KeyCode.Escape);
		Player.Run (0.5f);
		Assert.Equal (new object[] { "mainPage" }, Player.Loads);
		Assert.False (Sound ("bgSound").isPlaying);
	}

	[Fact]
	public void MusicLivesThroughASceneLoadAndTheRestDoesNot ()
	{
		GameObject music = Obj ("bgSound");
		music.AddComponent<BgSoundScript> ();
		Sound ("bgSound").Play ();
		GameObject title = Obj ("title");
		Player.Frame ();

		Application.LoadLevel ("LoadingScene");
		Player.Frame ();
		Assert.Same (music, Obj ("bgSound"));
		Assert.True (Sound ("bgSound").isPlaying);
		Assert.NotSame (title, Obj ("title"));
	}

	[Fact]
	public void DragFollowsTheMouseFromTheGrabPointAndGoesBackOnRelease ()
	{
		GameObject item = Obj ("sheet1");
		item.transform.position = new Vector3 (1, 1, 0);
		Drag drag = item.AddComponent<Drag> ();
		string events = "";
		drag.ActionDownEvent += () => events += "down ";
		drag.ActionMoveEvent += () => events += "move ";
		drag.ActionUpEvent += () => events += "up";

		Input.mousePosition = new Vector3 (1.5f, 1, 0);
		Player.MouseDown (item);
		Player.MouseDrag (item, new Vector3 (3.5f, 2, 0));
		Assert.Equal (3f, item.transform.position.x, 3);
		Assert.Equal (2f, item.transform.position.y, 3);
		Player.MouseUp (item);
		Assert.Equal (1f, item.transform.position.x, 3);
		Assert.Equal (1f, item.transform.position.y, 3);
		Assert.Equal ("down move up", events);
		Assert.True (Sound ("pickingSound").isPlaying);
	}

	[Theory]
	[InlineData ("loadedBasket2", "Untagged", true)]
	[InlineData ("cotton11", "plant4Cotton", true)]
	[InlineData ("bouquet1", "Untagged", false)]
	public void PickingSoundPlaysForTheListedNamesAndTagsOnly (string name, string tag, bool plays)
	{
		GameObject item = Obj (name);
		item.tag = tag;
		item.AddComponent<Drag> ();
		Player.MouseDown (item);
		Assert.Equal (plays, Sound ("pickingSound").isPlaying);
	}

	[Fact]
	public void ReverseNormalsTurnsTheObjectsOwnMeshInsideOut ()
	{
		Mesh shared = new Mesh ();
		shared.normals = new[] { new Vector3 (1, 2, 3), new Vector3 (4, 5, 6) };
		shared.subMeshCount = 2;
		shared.SetTriangles (new[] { 0, 1, 2, 3, 4, 5 }, 0);
		shared.SetTriangles (new[] { 6, 7, 8 }, 1);
		GameObject go = new GameObject ("room");
		go.AddComponent<ReverseNormals> ();
		MeshFilter filter = go.GetComponent<MeshFilter> ();
		filter.sharedMesh = shared;
		MeshCollider collider = go.AddComponent<MeshCollider> ();
		Player.Frame ();

		Mesh own = filter.mesh;
		Assert.NotSame (shared, own);
		Assert.Equal (new[] { new Vector3 (-1, -2, -3), new Vector3 (-4, -5, -6) }, own.normals);
		Assert.Equal (new[] { 1, 0, 2, 4, 3, 5 }, own.GetTriangles (0));
		Assert.Equal (new[] { 7, 6, 8 }, own.GetTriangles (1));
		Assert.Same (own, collider.sharedMesh);
		Assert.Equal (new[] { new Vector3 (1, 2, 3), new Vector3 (4, 5, 6) }, shared.normals);
		Assert.Equal (new[] { 0, 1, 2, 3, 4, 5 }, shared.GetTriangles (0));
	}

	[Fact]
	public void ReverseNormalsWorksWithoutAMeshCollider ()
	{
		GameObject go = new GameObject ("room");
		go.AddComponent<ReverseNormals> ();
		Mesh shared = new Mesh ();
		shared.normals = new[] { new Vector3 (1, 2, 3) };
		go.GetComponent<MeshFilter> ().sharedMesh = shared;
		Player.Frame ();
		Assert.Equal (new[] { new Vector3 (-1, -2, -3) }, go.GetComponent<MeshFilter> ().mesh.normals);
	}
}
